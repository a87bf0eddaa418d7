/*
 * Logger's entries pass IsSplashEvent only when they are plain messages from Add(string) or
 * LogEvent; error-level, API-category and exception entries don't.
 */
using System;
using System.Collections.Generic;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    // The splash screen shows the program's own progress messages and nothing else.
    public class SplashEventTests
    {
        [Fact]
        public void OnlyThePlainProgressMessagesOfTheProgramsLogAreSplashEvents()
        {
            var shown = new List<string>();
            OnLoggerEventHandler handler = (s, e) => { if (e.IsSplashEvent()) shown.Add(e.Message); };
            // OnLogging is static, so the handler is removed in finally; otherwise logging
            // elsewhere would reach this list.
            Logger.OnLogging += handler;
            try
            {
                Logger.Add("Initializing Menus...");
                Logger.LogEvent("Searching for plugins...");
                Logger.Add(LoggingLevel.Error, "Menus failed");
                Logger.Add(Logger.API, "getModel 12 ms");
                Logger.Add(new InvalidOperationException("boom"));
            }
            finally
            {
                Logger.OnLogging -= handler;
            }
            // The list also keeps the order the messages were logged in.
            Assert.Equal(new[] { "Initializing Menus...", "Searching for plugins..." }, shown);
        }
    }
}
