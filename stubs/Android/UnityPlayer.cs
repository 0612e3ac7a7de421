// Stand-in for the Unity Android player's Java class com.unity3d.player.UnityPlayer: the running activity, and
// UnitySendMessage, which calls a method of the named game object's components with a string.
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static ChannelActivity currentActivity = new ChannelActivity();

        public static void UnitySendMessage(string gameObject, string methodName, string message) =>
            GameObject.Find(gameObject).SendMessage(methodName, message);
    }
}
