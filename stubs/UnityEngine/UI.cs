// Stand-in for the Unity UI namespace: UnityAds.cs names it in a using and uses nothing of it.
namespace UnityEngine.UI { }
