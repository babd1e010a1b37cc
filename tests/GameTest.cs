using System;
using Host;
using UnityEngine;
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

        /// <summary>Fails when a script threw.</summary>
        protected static void NoExceptions() => Assert.Empty(Engine.Exceptions);

        public void Dispose()
        {
            System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetTempPath());
            if (System.IO.Directory.Exists(strSaveFolder)) System.IO.Directory.Delete(strSaveFolder, true);
        }
    }
}
