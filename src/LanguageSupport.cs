/*
 * The module's start-up support types: the root that holds the stage message, the exceptions a
 * failed load raises, the list of handlers that run when the process exits, and a type that names
 * this module.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
    /// <summary>
    /// Holds the raw value of the GCHandle whose target is the stage message, read as *(long*).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct gcroot
    {
    }

    /// <summary>
    /// Begins with its gcroot, so Module1 casts a LanguageSupport* to gcroot*.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct LanguageSupport
    {
    }

    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Raised when cleanup after a failed load fails too: the first failure is the inner
    /// exception, the cleanup failure the nested one.
    /// </summary>
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        public Exception NestedException { get; }
    }

    /// <summary>
    /// Calls the handlers added to it, last added first, when the process exits or its domain
    /// unloads; each handler runs once.
    /// </summary>
    internal sealed class ModuleUninitializer
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        private readonly Stack<EventHandler> handlers = new Stack<EventHandler>();

        private ModuleUninitializer()
        {
            AppDomain.CurrentDomain.ProcessExit += this.OnUnload;
            AppDomain.CurrentDomain.DomainUnload += this.OnUnload;
        }

        internal void AddHandler(EventHandler handler)
        {
            lock (this.handlers)
            {
                this.handlers.Push(handler);
            }
        }

        private void OnUnload(object sender, EventArgs args)
        {
            lock (this.handlers)
            {
                while (this.handlers.Count > 0)
                {
                    this.handlers.Pop()(sender, args);
                }
            }
        }
    }

    /// <summary>
    /// A type of this module; GetThisModuleHandle reads its Module.
    /// </summary>
    internal class ThisModule
    {
    }
}
