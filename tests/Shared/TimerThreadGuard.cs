/*
 * Keeps the xunit console from hanging under Mono when it unloads a test assembly's app domain.
 * Just before the unload, xunit's test framework disposes itself after a Task.Delay(1), which wakes
 * the domain's timer thread; when the unload's thread abort meets that thread sorting its timer
 * list, Mono's sort wraps the abort in an InvalidOperationException, the runner's handler for
 * unhandled exceptions calls Environment.Exit on that thread and the unload waits for it forever.
 * Linked into each test project.
 */
using System;
using System.Threading;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Platform.Tests
{
    internal static class TimerThreadGuard
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            AppDomain.CurrentDomain.DomainUnload += OnDomainUnload;
        }

        /// <summary>
        /// Runs before the unload aborts the domain's threads. By the end of the sleep xunit's delay has
        /// fired and its timer is disposed, which leaves the timer list to be sorted again; a timer due at
        /// once makes the timer thread sort it now. That timer is periodic, so the pass that fires it ends
        /// without another sort and the abort finds the thread waiting.
        /// </summary>
        private static void OnDomainUnload(object sender, EventArgs e)
        {
            Thread.Sleep(100);
            ManualResetEvent fired = new ManualResetEvent(false);
            new Timer(state => fired.Set(), null, 0, int.MaxValue);
            fired.WaitOne(5000);
        }
    }
}
