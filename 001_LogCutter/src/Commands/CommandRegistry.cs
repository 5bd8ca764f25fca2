namespace LogCutter.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Reflection.Emit;

    using LogCutter.Core.Threading;
    using LogCutter.Properties;

    /// <summary>
    /// Registry used to keep track of commands that are associated with actions.
    /// </summary>
    public class CommandRegistry
    {
        /// <summary>
        /// The single instance of the registry.
        /// </summary>
        public static readonly CommandRegistry m_Instance = new CommandRegistry();

        /// <summary>
        /// Commands by event name, by event source.
        /// </summary>
        private readonly Dictionary<object, Dictionary<string, List<ICommand>>> m_ControlEventCommands = new Dictionary<object, Dictionary<string, List<ICommand>>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandRegistry"/> class.
        /// </summary>
        private CommandRegistry()
        {
        }

        /// <summary>
        /// Delegate taking an integer and returning a long.
        /// </summary>
        /// <param name="input">The input value.</param>
        /// <returns>Returns the result.</returns>
        private delegate long DynamicEventHandlerInvoker(int input);

        /// <summary>
        /// Delegate taking one parameter and returning a value.
        /// </summary>
        /// <typeparam name="TReturn">Return type.</typeparam>
        /// <typeparam name="TParameter0">Parameter type.</typeparam>
        /// <param name="p0">The parameter.</param>
        /// <returns>Returns the result.</returns>
        private delegate TReturn OneParameter<TReturn, TParameter0>(TParameter0 p0);

        /// <summary>
        /// Occurs when an exception happens.
        /// </summary>
        public event EventHandler<ExceptionEventArgs> ExceptionOccurred;

        /// <summary>
        /// Gets instance of <see cref="CommandRegistry"/>.
        /// </summary>
        public static CommandRegistry Instance
        {
            // Emitted handlers call this getter by the name get_Instance, so renaming the property
            // breaks HookupEvent at run time.
            get { return m_Instance; }
        }

        /// <summary>
        /// Executes commands for the specified event on the specified sender.
        /// </summary>
        /// <param name="sender">Object that sent the event.</param>
        /// <param name="eventName">Name of event that was sent.</param>
        public void Execute(object sender, string eventName)
        {
            // Senders that were never registered are ignored.
            Dictionary<string, List<ICommand>> eventCommands;
            if (this.m_ControlEventCommands.TryGetValue(sender, out eventCommands))
            {
                // Commands run in the order they were added.
                foreach (ICommand command in eventCommands[eventName])
                {
                    command.Execute();
                }
            }
        }

        /// <summary>
        /// Executes commands for the specified event on the specified sender.
        /// </summary>
        /// <param name="sender">Object that sent the event.</param>
        /// <param name="eventName">Name of event that was sent.</param>
        /// <param name="e">The reason the event was sent.</param>
        public void Execute(object sender, string eventName, EventArgs e)
        {
            // Same lookup as the two-argument overload, but the event arguments are passed on to
            // each command.
            Dictionary<string, List<ICommand>> eventCommands;
            if (this.m_ControlEventCommands.TryGetValue(sender, out eventCommands))
            {
                foreach (ICommand command in eventCommands[eventName])
                {
                    command.Execute(sender, e);
                }
            }
        }

        /// <summary>
        /// Executes the specified command.
        /// </summary>
        /// <param name="command">Command to execute.</param>
        public void Execute(ICommand command)
        {
            // The registry listens only for the length of this call, so failures of this one-off
            // command reach ExceptionOccurred.
            command.ExceptionOccurred += this.CommandExceptionOccurred;
            command.Execute();
            command.ExceptionOccurred -= this.CommandExceptionOccurred;
        }

        /// <summary>
        /// Adds a new command for the specified event on the specified sender.
        /// </summary>
        /// <param name="eventSource">Object that might send the event.</param>
        /// <param name="eventName">Name of event that might be sent.</param>
        /// <param name="command">Command to execute.</param>
        public void Add(object eventSource, string eventName, ICommand command)
        {
            // eventName must be a public event on the runtime type of eventSource, or GetEvent
            // returns null and HookupEvent fails. The event is hooked up once, when its first
            // command is added, since each handler runs every command in the list.
            bool isHookedUp = this.GetEventCommandList(eventSource, false, eventName) != null;
            this.RegisterEvent(eventSource, eventName, command);
            if (!isHookedUp)
            {
                HookupEvent(eventSource, eventName);
            }
            // This listener stays attached for the registry's lifetime and forwards command
            // failures to ExceptionOccurred.
            command.ExceptionOccurred += this.CommandExceptionOccurred;
        }

        /// <summary>
        /// Removes all command for the specified event on the specified sender.
        /// </summary>
        /// <param name="eventSource">Object that might send the event.</param>
        /// <param name="eventName">Name of event that might be sent.</param>
        public void Remove(object eventSource, string eventName)
        {
            // Passes create as false, so an unknown source or event gives null and nothing is
            // removed. The list is emptied, not dropped, because the handler stays hooked up and
            // still looks it up when the event is raised.
            Dictionary<string, List<ICommand>> eventCommands = this.GetEventCommands(eventSource, false);
            List<ICommand> commands;
            if (eventCommands != null && eventCommands.TryGetValue(eventName, out commands))
            {
                commands.Clear();
            }
        }

        /// <summary>
        /// Triggers the <see cref="ExceptionOccurred"/> event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected virtual void OnExceptionOccurred(ExceptionEventArgs e)
        {
            if (this.ExceptionOccurred != null)
            {
                this.ExceptionOccurred(this, e);
            }
        }

        /// <summary>
        /// Hooks up a delegate to the event.
        /// </summary>
        /// <param name="eventSource">The source of the event.</param>
        /// <param name="eventName">The name of the event.</param>
        private static void HookupEvent(object eventSource, string eventName)
        {
            // GetEvent only finds public events, looked up on the source's runtime type.
            EventInfo eventInfo = eventSource.GetType().GetEvent(eventName);
            Type handlerType = eventInfo.EventHandlerType;
            // The parameters of Invoke are the exact signature the emitted method must have, or
            // Delegate.CreateDelegate throws.
            MethodInfo invokeMethod = handlerType.GetMethod("Invoke");
            List<Type> parameterTypes = new List<Type>();
            foreach (ParameterInfo parameter in invokeMethod.GetParameters())
            {
                parameterTypes.Add(parameter.ParameterType);
            }

            Delegate handler = CreateDelegate(eventName, handlerType, parameterTypes, invokeMethod);
            eventInfo.AddEventHandler(eventSource, handler);
        }

        /// <summary>
        /// Creates a delegate using reflect emit.
        /// </summary>
        /// <param name="eventName">The name of the event.</param>
        /// <param name="handlerType">The type of the delegate.</param>
        /// <param name="parameterTypes">The parameter types of the delegate.</param>
        /// <param name="invokeMethod">The delegate's invoke method.</param>
        /// <returns>Returns an implementation of the delegate.</returns>
        private static Delegate CreateDelegate(string eventName, Type handlerType, List<Type> parameterTypes, MethodInfo invokeMethod)
        {
            // Create the dynamic assembly
            AssemblyName assemblyName = new AssemblyName();
            // Each call builds its own run-only assembly holding a public static method
            // DynamicHandler; its attribute flags FamANDAssem (2) and Family (4) combine to 6,
            // which is MethodAttributes.Public, so GetMethod finds it by name alone.
            assemblyName.Name = "DynamicTypes";
            // A separate assembly for each event lets every one hold a type named "Handler"
            // without a clash; AboutForm leaves these out of its versions list.
            AssemblyBuilder dynamicAssembly = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            ModuleBuilder module = dynamicAssembly.DefineDynamicModule(assemblyName.Name);

            // Create the dynamic type
            TypeBuilder type = module.DefineType("Handler", TypeAttributes.Public);

            // Create the dynamic method
            MethodBuilder method = type.DefineMethod("DynamicHandler", MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.Static, invokeMethod.ReturnType, parameterTypes.ToArray());

            // Create the method body
            EmitHandlerIl(method.GetILGenerator(), eventName, parameterTypes);

            // Create the type
            Type dynamicType = type.CreateType();

            // Get the method from the new type.
            MethodInfo generatedMethod = dynamicType.GetMethod("DynamicHandler");

            // Create a delegate to the generated static method.
            return Delegate.CreateDelegate(handlerType, generatedMethod);
        }

        /// <summary>
        /// Emits the il for the delegate.
        /// </summary>
        /// <param name="il">The il generator.</param>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="parameterTypes">Event handler's parameter types.</param>
        private static void EmitHandlerIl(ILGenerator il, string eventName, List<Type> parameterTypes)
        {
            // CommandRegistry.Instance.Execute(sender, eventName[, e]);
            Type thisType = typeof(CommandRegistry);
            // Stack order matches the Execute parameters: registry instance, then sender (argument
            // 0), then the event name, then optionally the event arguments.
            il.Emit(OpCodes.Call, thisType.GetMethod("get_Instance"));
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldstr, eventName);

            // Passes e only for (object, EventArgs subclass) signatures; IsSubclassOf is false for
            // EventArgs itself, so a plain EventHandler takes the two-argument path, e.g. [object,
            // EventArgs] calls Execute(sender, name).
            if (parameterTypes.Count == 2 && parameterTypes[0] == typeof(object) && parameterTypes[1].IsSubclassOf(typeof(EventArgs)))
            {
                // Argument 1 is the event's EventArgs and becomes the third Execute parameter.
                il.Emit(OpCodes.Ldarg_1);
                il.Emit(OpCodes.Callvirt, thisType.GetMethod("Execute", new[] { typeof(object), typeof(string), typeof(EventArgs) }));
            }
            else
            {
                il.Emit(OpCodes.Callvirt, thisType.GetMethod("Execute", new[] { typeof(object), typeof(string) }));
            }

            // Both Execute overloads return void, so the stack is empty here; the IL is valid only
            // for events whose delegate returns void.
            il.Emit(OpCodes.Ret);
        }

        /// <summary>
        /// Register a command to a specified event.
        /// </summary>
        /// <param name="eventSource">Source of the event.</param>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="command">Command to register.</param>
        private void RegisterEvent(object eventSource, string eventName, ICommand command)
        {
            // create is true, so the per-source dictionary and the per-event list are made on
            // first use.
            List<ICommand> eventCommands = this.GetEventCommandList(eventSource, true, eventName);
            eventCommands.Add(command);
        }

        /// <summary>
        /// Gets the list of commands for the event.
        /// </summary>
        /// <param name="eventSource">Source of the event.</param>
        /// <param name="create">If <see langword="true"/> create automatically.</param>
        /// <param name="eventName">Name of the event.</param>
        /// <returns>Returns the list of commands.</returns>
        private List<ICommand> GetEventCommandList(object eventSource, bool create, string eventName)
        {
            List<ICommand> eventCommands;
            Dictionary<string, List<ICommand>> eventSourceCommands = this.GetEventCommands(eventSource, true);
            if (!eventSourceCommands.TryGetValue(eventName, out eventCommands))
            {
                if (create)
                {
                    eventCommands = new List<ICommand>();
                    eventSourceCommands.Add(eventName, eventCommands);
                }
            }

            return eventCommands;
        }

        /// <summary>
        /// Gets the commands for the event source.
        /// </summary>
        /// <param name="eventSource">Source of the event.</param>
        /// <param name="create">If <see langword="true"/> create automatically.</param>
        /// <returns>Returns dictionary of commands by event name.</returns>
        private Dictionary<string, List<ICommand>> GetEventCommands(object eventSource, bool create)
        {
            Dictionary<string, List<ICommand>> eventSourceCommands;
            // Sources are keyed by their Equals and GetHashCode and held by strong references for
            // the registry's lifetime.
            if (!this.m_ControlEventCommands.TryGetValue(eventSource, out eventSourceCommands))
            {
                if (create)
                {
                    eventSourceCommands = new Dictionary<string, List<ICommand>>();
                    this.m_ControlEventCommands.Add(eventSource, eventSourceCommands);
                }
            }

            return eventSourceCommands;
        }

        /// <summary>
        /// Create a delegate that will forward the event to the registry.
        /// </summary>
        /// <param name="eventName">Name of the event being forwarded.</param>
        /// <param name="handlerType">Signature type of the event handler.</param>
        /// <param name="parameterTypes">The event handler's parameter types.</param>
        /// <param name="eventInfo">The event being handled.</param>
        /// <returns>Returns the dynamic method.</returns>
        private Delegate CreateDynamicDelegate(string eventName, Type handlerType, List<Type> parameterTypes, EventInfo eventInfo)
        {
            // create the dynamic method
            DynamicMethod dynamicMethod = new DynamicMethod("DynamicEventHandler", handlerType, parameterTypes.ToArray(), this.GetType(), true);
            EmitHandlerIl(dynamicMethod.GetILGenerator(), eventName, parameterTypes);

            return dynamicMethod.CreateDelegate(eventInfo.EventHandlerType, this);
        }

        /// <summary>
        /// Forwards exceptions that occur in the commands.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event information.</param>
        private void CommandExceptionOccurred(object sender, ExceptionEventArgs e)
        {
            // Raised again with the registry as sender, so the original command is no longer the
            // sender.
            this.OnExceptionOccurred(e);
        }
    }
}
