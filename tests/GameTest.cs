using System;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Base of the tests: a new run of the program, with the host's scenes, and a save folder of its own.</summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string strSaveFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

        protected GameTest()
        {
            Game.Register();
            // The game saves under the current directory.
            System.IO.Directory.CreateDirectory(strSaveFolder);
            System.IO.Directory.SetCurrentDirectory(strSaveFolder);
        }

        /// <summary>Loads a scene as the host's start does.</summary>
        protected static void Start(string scene)
        {
            Engine.LoadSceneNow(scene);
            Engine.Step(1);
        }

        /// <summary>Presses a button for a frame, then runs the frames given.</summary>
        protected static void Press(string button, int intAfter = 1)
        {
            Input.SetButton(button, true);
            Engine.Step(1);
            Input.SetButton(button, false);
            Engine.Step(intAfter);
        }

        /// <summary>Points at the object and clicks it (the left button down for that frame), then runs the frames given.</summary>
        protected static void Click(string name, int intAfter = 1)
        {
            GameObject obj = GameObject.Find(name);
            StandInPointer.Send(obj, EventTriggerType.PointerEnter, null);
            Input.SetMouseButton(0, true);
            Engine.Step(1);
            StandInPointer.Send(obj, EventTriggerType.PointerClick, null);
            Input.SetMouseButton(0, false);
            Engine.Step(intAfter);
        }

        /// <summary>Fails when a script threw.</summary>
        protected static void NoExceptions() => Assert.Empty(Engine.Exceptions);

        public void Dispose()
        {
            System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetTempPath());
            if (System.IO.Directory.Exists(strSaveFolder)) System.IO.Directory.Delete(strSaveFolder, true);
        }
    }
}
