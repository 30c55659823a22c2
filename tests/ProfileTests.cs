/*
 * Runs the nickname screen against a real HTTP server on a free loopback port, so each test covers
 * the whole send-and-reply path. A free nick is stored in PlayerPrefs and Global and opens
 * menu_scene. A taken nick, or one holding a space, keeps the profile scene. A stopped server
 * leaves a message in Global.stat and moves on. Stored prefs skip the screen.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The nick and results server runs in the test's process, on a loopback port.
public abstract class ServerTest : SceneTest, IDisposable {
	protected string url;
	NickServer server;

	protected ServerTest() {
		// Port 0 makes the OS choose a free port, and the probe is stopped before NickServer binds
		// that same number.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		url = "http://127.0.0.1:" + port + "/";
		server = new NickServer(port);
		server.Start();
	}

	/// <summary>
	/// NoServerLeavesMessageAndOpensMenu also calls this mid-test to make the server unreachable
	/// before the nick is sent.
	/// </summary>
	public void Dispose() { server.Stop(); }
}

public class ProfileTests : ServerTest {
	void Profile() {
		Application.loadedLevelName = "menu_scene_01";
		Add("profile", Vector3.zero).AddComponent<set_name>().urlsend = url + "sendnick.php";
		Run(1);
	}

	/// <summary>
	/// The nick is typed through Input.inputString one frame before OK is clicked, and one more
	/// frame lets the click take effect.
	/// </summary>
	void Send(string nick) {
		Input.inputString = nick;
		Run(1);
		Click(Drawn("Button", "OK").rect);
		Run(1);
	}

	[Fact]
	public void FreeNickIsRegisteredStoredAndOpensMenu() {
		Profile();
		Click(Drawn("Button", "English").rect);
		Assert.Equal(2, PlayerPrefs.GetInt("language"));
		Run(1);
		Assert.Equal("Enter your nickname", Drawn("Label").text);
		Send("Ann_7");
		Assert.Equal("menu_scene", Application.loadedLevelName);
		Assert.Equal("Ann_7", PlayerPrefs.GetString("username"));
		Assert.Equal("Ann_7", Global.username);
	}

	[Fact]
	public void TakenNickAsksAgain() {
		Global.language = 1;
		Profile();
		Send("Ann");
		// The second visit sends the nick that the first Send already registered, so the server
		// now reports it as taken.
		Profile();
		Send("Ann");
		// Sixty extra frames leave time for the reply, and the scene must still be the profile
		// scene after them, with the typed nick kept in the field.
		Run(60);
		Assert.Equal("menu_scene_01", Application.loadedLevelName);
		Assert.Equal("Такой ник уже зарегистрирован", Drawn("Label").text);
		Assert.Equal("Ann", Drawn("TextField").text);
	}

	[Fact]
	public void NickWithSpaceIsCleanedAndNotSent() {
		Global.language = 2;
		Profile();
		Send("ab c");
		Assert.Equal("menu_scene_01", Application.loadedLevelName);
		Assert.Equal("abc", Drawn("TextField").text);
		// Sending an empty field after the cleaned text leads to the menu scene.
		Send("");
		Assert.Equal("menu_scene", Application.loadedLevelName);
	}

	[Fact]
	public void NoServerLeavesMessageAndOpensMenu() {
		Global.language = 2;
		Dispose();
		Profile();
		Send("Ann");
		Assert.StartsWith("No connection to the server, the stats will not be available\n", Global.stat);
		Assert.Equal("menu_scene", Application.loadedLevelName);
	}

	[Fact]
	public void ReturningPlayerGoesToMenu() {
		PlayerPrefs.SetInt("language", 1);
		PlayerPrefs.SetString("username", "Ann");
		Profile();
		Assert.Equal("menu_scene", Application.loadedLevelName);
		Assert.Equal(1, Global.language);
		Assert.Equal("Ann", Global.username);
	}
}
