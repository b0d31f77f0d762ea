// Stand-in for Unity's player loop: Awake and Start once, then per frame Update, an OnGUI pass for
// the frame's input when it has some, and the OnGUI pass that draws the screen.
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public static void Start()
        {
            Send("Awake");
            Send("Start");
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Send("Update");
            if (GUI.clicked >= 0 || GUI.values.Count > 0 || Input.held.Count > 0)
            {
                Pass();
            }

            GUI.clicked = -1;
            GUI.values.Clear();
            Pass();
            GUI.screen = GUI.lines;
            Input.held.Clear();
        }

        static void Pass()
        {
            GUI.lines = new System.Collections.Generic.List<string>();
            Send("OnGUI");
        }

        /// <summary>
        /// Sends the message to every GameObject of the scene, as the engine does.
        /// </summary>
        public static void Send(string methodName)
        {
            foreach (var gameObject in GameObject.scene.ToList())
            {
                gameObject.SendMessage(methodName);
            }
        }
    }
}
