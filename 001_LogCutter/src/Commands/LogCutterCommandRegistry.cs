/*
 * Binds command types to event sources. Register stores one engine and one form in static fields.
 * Each later Add creates a command of the given type with that pair and hands it to
 * CommandRegistry under the source and event name. Register must be called before any Add;
 * otherwise Add throws InvalidOperationException.
 */
using System;
using LogCutter.Core.Engine;

namespace LogCutter.Commands
{
    public class LogCutterCommandRegistry
    {
        /// <summary>
        /// Static fields are shared by every caller; a second Register replaces them for later Adds
        /// only.
        /// </summary>
        private static ISearchEngine m_Engine;
        private static MainForm m_Form;
        public static void Add(object eventSource, string eventName, Type commandType)
        {
            if (commandType == null)
            {
                throw new ArgumentNullException("commandType");
            }
            if (eventSource == null)
            {
                throw new ArgumentNullException("eventSource");
            }
            if (eventName == null)
            {
                throw new ArgumentNullException("eventName");
            }
            if (eventName.Length == 0)
            {
                throw new ArgumentException("Argument cannot be zero length", "eventName");
            }
            if (m_Engine == null)
            {
                throw new InvalidOperationException("Register has not been called, m_Engine is not set");
            }
            if (m_Form == null)
            {
                throw new InvalidOperationException("Register has not been called, m_Form is not set");
            }
            // The command type needs a public constructor taking (engine, form), and it must
            // implement ICommand or the cast below fails.
            object obj2 = Activator.CreateInstance(commandType, m_Engine, m_Form);
            ICommand command = (ICommand)obj2;
            CommandRegistry.Instance.Add(eventSource, eventName, command);
        }

        public static void Remove(object eventSource, string eventName)
        {
            CommandRegistry.Instance.Remove(eventSource, eventName);
        }

        public static void Register(ISearchEngine engine, MainForm form)
        {
            if (engine == null)
            {
                throw new InvalidOperationException("Register has not been called, engine is not set");
            }
            if (form == null)
            {
                throw new InvalidOperationException("Register has not been called, form is not set");
            }
            m_Engine = engine;
            m_Form = form;
        }
    }
}
