// Stand-in for the AdMob ad plug-in: CarControl names its namespace and calls nothing of it.
namespace AdmobAdLib { }
