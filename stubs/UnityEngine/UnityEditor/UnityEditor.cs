// Stand-in for Unity's UnityEditor namespace: src/GameFramework/BundleEnumuration.cs names it only under
// #if UNITY_EDITOR (never defined here), so it uses nothing from it.
namespace UnityEditor
{
}
