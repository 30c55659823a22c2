/*
 * Drag-scrolls a text panel vertically with the left mouse button or primary touch, moving the
 * English panel when GSLanguage.layer is 0 and the Russian one when it is 1; any other layer value
 * does nothing.
 */
using UnityEngine;

public class Swipe : MonoBehaviour {

	public RectTransform text;
	public RectTransform textRU;
	private float inPos;
	private float inPosText;

	void Start () {
	
	}
	
	void Update () {

		if (GSLanguage.layer == 0) {
			if (Input.GetMouseButtonDown (0)) {
				// Recording both the pointer and panel y on press lets each drag frame offset from
				// the press point instead of adding up per-frame deltas.
				inPos = Input.mousePosition.y;
				inPosText = text.anchoredPosition.y;

			} else if (Input.GetMouseButton (0)) {
				float tempPos = Input.mousePosition.y - inPos;

				float positionTextY = inPosText + tempPos;
				// Keeps the panel between 0 and 433; for example, starting at 400 and dragging up
				// 100 pixels gives 433.
				positionTextY = Mathf.Clamp (positionTextY, 0, 433);

				text.anchoredPosition = new Vector2 (text.anchoredPosition.x, positionTextY);
			}
		} else if (GSLanguage.layer == 1) {
			if (Input.GetMouseButtonDown (0)) {
				inPos = Input.mousePosition.y;
				inPosText = textRU.anchoredPosition.y;
				
			} else if (Input.GetMouseButton (0)) {
				float tempPos = Input.mousePosition.y - inPos;
				
				float positionTextY = inPosText + tempPos;
				// The Russian panel gets a larger upper limit of 668.
				positionTextY = Mathf.Clamp (positionTextY, 0, 668);
				
				textRU.anchoredPosition = new Vector2 (textRU.anchoredPosition.x, positionTextY);
			}
		}

	}
}
