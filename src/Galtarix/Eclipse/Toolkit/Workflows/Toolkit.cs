using System;
using System.Collections.Generic;
using System.Threading;

namespace Galtarix.Eclipse.Toolkit.Workflows
{
	public abstract class Component
	{
		private string m_Name;
		protected Component m_Parent;
		protected Timers m_Timers;
		protected bool m_Asynchronous;
		protected List<Component> m_Components = new List<Component>();
		protected ActivityState m_State = ActivityState.Stopped;
		protected ActivityState m_CompositeState = ActivityState.Stopped;
		protected object m_Lock = new object();

		public Component()
		{
			m_Name = GetType().Name;
		}

		/// <summary>
		/// Name property for the component.
		/// </summary>
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		/// <summary>
		/// Parent property.
		/// </summary>
		public Component Parent
		{
			get
			{
				return m_Parent;
			}

			set
			{
				m_Parent = value;
			}
		}


		/// <summary>
		/// Property to return the workflow at the top of the ancestors chain.
		/// </summary>
		public Workflow Workflow
		{
			get
			{
				Component item = this;
				while (item.Parent != null)
				{
					item = item.Parent;
				}
				// Throws an InvalidCastException when the root of the chain is not a Workflow.
				return (Workflow)item;
			}
		}

		/// <summary>
		/// Get the components in the Components.
		/// </summary>
		public List<Component> Components
		{
			get
			{
				return m_Components;
			}
		}

		public Component LastComponent
		{
			get
			{
				if (m_Components.Count > 0)
				{
					return Components[m_Components.Count - 1];
				}
				return null;
			}
		}


		/// <summary>
		/// Add the specified component to the collection setting its parent reference. 
		/// </summary>
		protected virtual void Add(Component component)
		{
			// The component is added here before being removed from its old parent; if that parent
			// is this same component, the Remove takes out the first match and the component ends
			// up listed once.
			m_Components.Add(component);
			if (component.Parent != null)
			{
				component.Parent.Components.Remove(component);
			}
			component.Parent = this;
			// Only the direct child gets the timers here; the Timers property setter is the one
			// that passes them down the whole subtree.
			component.m_Timers = m_Timers;
		}

		/// <summary>
		/// Remove the specified component from the collection clearing its parent reference. 
		/// </summary>
		protected virtual void Remove(Component component)
		{
			m_Components.Remove(component);
			component.Parent = null;
			component.m_Timers = null;
		}

		/// <summary>
		/// Method to simplify iterating over a composite component.
		/// </summary>
		protected void CompositeAction(Action<Component> action)
		{
			foreach (Component component in Components)
			{
				action.Invoke(component);
			}
		}

		/// <summary>
		/// Sends notification that the state property of the component has changed.
		/// All state changes are cascaded up the parent chain.
		/// </summary>
		public void StateChangedHandler()
		{
			bool changed = false;
			// Synchronize just the state change propagation in Component.
			lock (m_Lock)
			{
				// Signal any waiters before leaving the lock.
				Monitor.PulseAll(m_Lock);
				// This is a bitwise OR for all the components so it cannot be incremental update.
				ActivityState compositeState = m_State;
				CompositeAction(component =>
				{
					compositeState |= component.State;
				});
				if (compositeState != m_CompositeState)
				{
					m_CompositeState = compositeState;
					changed = true;
				}
			}
			if (changed && Parent != null)
			{
				// Called after this lock is released, so this handler never holds its own lock
				// while taking the parent lock.
				Parent.StateChangedHandler();
			}
			// Send the notification outside the lock to avoid potential deadlocks if the handler acquires a different lock.
			if (changed && StateChanged != null)
			{
				StateChanged();
			}
		}

		/// <summary>
		/// Signalled when the components CompositeState property changes.
		/// Scope is the application process.
		/// </summary>
		public event StateChangedHandler StateChanged;

		/// <summary>
		/// Timers property,
		/// The property is cascaded down the component hierarchy.
		/// </summary>
		public Timers Timers
		{
			get
			{
				return m_Timers;
			}
			set
			{
				m_Timers = value;
				CompositeAction(component =>
				{
					component.Timers = m_Timers;
				});
			}
		}

		/// <summary>
		/// Asynchronous property.
		/// </summary>
		public virtual bool Asynchronous
		{
			// True when this component or any child, at any depth, is asynchronous.
			get
			{
				bool asynchronous = m_Asynchronous;
				// Traverses the whole subtree on every read.
				CompositeAction(component =>
				{
					asynchronous |= component.Asynchronous;
				});
				return asynchronous;
			}
			protected set
			{
				m_Asynchronous = value;
			}
		}

		/// <summary>
		/// State property.
		/// </summary>
		public virtual ActivityState State
		{
			get
			{
				return m_CompositeState;
			}
		}

		protected ActivityState LocalState
		{
			get
			{
				return m_State;
			}
			set
			{
				if (m_State != value)
				{
					m_State = value;
					StateChangedHandler();
				}
			}
		}

		/// <summary>
		/// Start the component and its contained components.
		/// </summary>
		public void Start()
		{
			lock (m_Lock)
			{
				CheckState(ActivityState.Stopped);
				OnStart();
			}
		}

		/// <summary>
		/// Method to perform component specific startup operations.
		/// </summary>
		protected virtual void OnStart()
		{
			CompositeAction(component =>
			{
				component.Start();
			});
		}

		/// <summary>
		/// Suspend the component and its contained components.
		/// </summary>
		public void Suspend()
		{
			lock (m_Lock)
			{
				CheckState(ActivityState.Running);
				OnSuspend();
			}
		}

		/// <summary>
		/// Method to perform component specific suspend operations.
		/// </summary>
		protected virtual void OnSuspend()
		{
			CompositeAction(component =>
			{
				component.Suspend();
			});
		}

		/// <summary>
		/// Resume the component and its contained components.
		/// </summary>
		public void Resume()
		{
			lock (m_Lock)
			{
				CheckState(ActivityState.Suspended);
				OnResume();
			}
		}

		/// <summary>
		/// Method to perform component specific resume operations.
		/// </summary>
		protected virtual void OnResume()
		{
			CompositeAction(component =>
			{
				component.Resume();
			});
		}

		/// <summary>
		/// Stop the component and its contained components.
		/// </summary>
		public void Stop()
		{
			lock (m_Lock)
			{
				CheckState(ActivityState.Running | ActivityState.Suspending | ActivityState.Suspended | ActivityState.Stopping);
				OnStop();
			}
		}

		/// <summary>
		/// Method to perform component specific stop operations.
		/// </summary>
		protected virtual void OnStop()
		{
			CompositeAction(component =>
			{
				component.Stop();
			});
		}

		/// <summary>
		/// Blocks the calling thread until this component reaches the same state
		/// as parameter resource.
		/// </summary>
		/// <param name="state">The ActivityState to be reached</param>
		public virtual void Wait(ActivityState state)
		{
			lock (m_Lock)
			{
				// Compares the exact composite value, so a mix such as Running|Suspended never
				// satisfies Wait(Running) until every child agrees.
				while (State != state)
				{
					Monitor.Wait(m_Lock);
				}
			}
		}

		private void CheckState(ActivityState state)
		{
			// The call is allowed only when every bit of LocalState is in the given mask; e.g.
			// Stop accepts Suspended but rejects Stopped.
			ActivityState compositeState = LocalState & state;
			// All the flags must be set.
			if (compositeState != LocalState)
			{
				throw new InvalidStateException(this, LocalState);
			}
		}
	}

	public class InvalidStateException : WorkflowException
	{
		public InvalidStateException(object sourceObject, ActivityState state)
			: base(sourceObject, null, Resources.ComponentStateInvalidException, state, sourceObject)
		{
		}
	}
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
	public class InputConditional : Component, IInput
	{
		private Component m_Else;
		private List<ConditionalComponent> m_ConditionalComponents = new List<ConditionalComponent>();
		private InputConnector m_Input;

		public List<ConditionalComponent> ConditionalComponents
		{
			get
			{
				return m_ConditionalComponents;
			}
		}

		public InputConditional()
		{
			m_Input = new InputConnector(this);
			m_Input.Delegate = new InputDelegate(DoSelectedComponent);
		}

		public void Add(ConditionDelegate condition, Component component)
		{
			m_ConditionalComponents.Add(new ConditionalComponent(condition, component));
			Add(component);
			// Only InputOutputConditional has an output; the branch component must then implement
			// IOutput or the cast throws.
			IOutput output = this as IOutput;

			if (output != null)
			{
				((IOutput)component).Output.Connect(output.Output);
			}
		}

		public Component Else
		{
			get
			{
				return m_Else;
			}
			set
			{
				// Else may be set only once; setting it again throws.
				if (m_Else == null)
				{
					m_Else = value;
					Add(m_Else);
					IOutput output = this as IOutput;

					if (output != null)
					{
						((IOutput)m_Else).Output.Connect(output.Output);
					}
				}
				else
				{
					throw new ComponentException(this, null, Resources.ElseComponentException);
				}
			}
		}

		private void DoSelectedComponent(object obj)
		{
			int i;
			// Conditions are tried in the order they were added and only the first match gets the
			// item.
			for (i = 0; i < m_ConditionalComponents.Count; i++)
			{
				if (m_ConditionalComponents[i].condition(obj) == true)
				{
					((IInput)m_ConditionalComponents[i].component).Input.Put(obj);
					break;
				}
			}

			// The loop ran to the end with no match: the item goes to Else, otherwise straight to
			// this component's output when there is one.
			if (i == m_ConditionalComponents.Count)
			{
				if (m_Else != null)
				{
					((IInput)m_Else).Input.Put(obj);
				}
				else
				{
					IOutput output = this as IOutput;

					if (output != null)
					{
						output.Output.Put(obj);
					}
				}
			}
		}

		public InputConnector Input
		{
			get
			{
				return m_Input;
			}
		}
	}

	public struct ConditionalComponent
	{
		public ConditionDelegate condition;
		public Component component;
		public ConditionalComponent(ConditionDelegate condition, Component component)
		{
			this.condition = condition;
			this.component = component;
		}
	}

	internal class InputOutputConditional : InputConditional, IOutput
	{
		private InputConnector m_Output;
		public InputOutputConditional()
		{
			m_Output = new InputConnector(this);
		}

		public InputConnector Output
		{
			get
			{
				return m_Output;
			}
		}
	}
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
	public class ObjectQueue : Component, IInput, ISupplier
	{
		private Queue<object> m_Queue;
		private InputConnector m_Input;
		private SourceConnector m_Supplier;

		public ObjectQueue()
			: this(1)
		{
		}

		public ObjectQueue(int capacity)
		{
			m_Input = new InputConnector(this);
			m_Supplier = new SourceConnector(this);

			// The check comes after the connectors are built, so an invalid capacity fails before
			// any delegate is wired.
			if (capacity <= 0)
			{
				throw new InvalidQueueCapacityException(this, capacity);
			}
			m_Capacity = capacity;
			// This value is just an initial size for the queue; the blocking limit is m_Capacity,
			// which Capacity may change later.
			m_Queue = new Queue<object>(m_Capacity);

			Input.Delegate = new InputDelegate(Enqueue);
			Supplier.Delegate = new SourceDelegate(Dequeue);
		}

		private int m_Capacity = 1;
		public int Capacity
		{
			get
			{
				lock (m_Lock)
				{
					return m_Capacity;
				}
			}
			set
			{
				lock (m_Lock)
				{
					if (value <= 0)
					{
						throw new InvalidQueueCapacityException(this, value);
					}
					else
					{
						m_Capacity = value;
					}
				}
			}
		}

		public int Count
		{
			get
			{
				lock (m_Lock)
				{
					return m_Queue.Count;
				}
			}
		}

		private void Enqueue(object obj)
		{
			lock (m_Lock)
			{
				// Blocks until a consumer has taken items so the queue is below capacity, so the
				// producer sees back-pressure; with capacity 1 a Put returns only after its item
				// has been dequeued.
				while (m_Queue.Count >= m_Capacity)
				{
					Monitor.Wait(m_Lock);
				}
				m_Queue.Enqueue(obj);
				Monitor.PulseAll(m_Lock);
				// Waits a second time after enqueuing, so Enqueue returns only once the queue has
				// room again, not merely once the item is stored.
				while (m_Queue.Count >= m_Capacity)
				{
					Monitor.Wait(m_Lock);
				}
			}
		}

		private object Dequeue()
		{
			lock (m_Lock)
			{
				while (m_Queue.Count <= 0)
				{
					Monitor.Wait(m_Lock);
				}
				// Wakes producers blocked in Enqueue; they cannot run until this lock is released,
				// so pulsing before the dequeue is harmless.
				Monitor.PulseAll(m_Lock);
				object obj = m_Queue.Dequeue();

				// A null item is the end-of-stream marker; anything queued behind it is discarded.
				if (obj == null)
				{
					Clear();
				}
				return obj;
			}
		}

		private void Clear()
		{
			m_Queue.Clear();
		}

		public InputConnector Input
		{
			get
			{
				return m_Input;
			}
		}

		public SourceConnector Supplier
		{
			get
			{
				return m_Supplier;
			}
		}
	}
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
	public class OutputSequence : Sequence, IOutput
	{
		private InputConnector m_Output;

		public OutputSequence()
			: base()
		{
			m_Output = new InputConnector(this);
		}

		public InputConnector Output
		{
			get
			{
				return m_Output;
			}
		}
	}
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
	public class SourceComponent : Component, ISupplier
	{
		private SourceConnector m_Supplier;
		public SourceComponent()
		{
			m_Supplier = new SourceConnector(this);
		}

		public SourceConnector Supplier
		{
			get
			{
				return m_Supplier;
			}
		}
	}
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
	public class SourceConnector : Connector
	{
		private SourceDelegate m_Delegate = null;

		public SourceConnector(Component component)
			: base(component)
		{
		}

		public SourceDelegate Delegate
		{
			get
			{
				return m_Delegate;
			}
			set
			{
				m_Delegate = value;
			}
		}

		public object Get()
		{
			if (Delegate != null)
			{
				TimerStart();
				object retObj = Delegate();
				TimerStop();

				return retObj;
			}
			else
			{
				throw new NoSourceDelegateException(OfComponent);
			}
		}

		public void Connect(SourceConnector Source)
		{
			Delegate = new SourceDelegate(Source.Get);
		}
	}
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
	public class ComponentException : WorkflowException
	{
		public ComponentException(object sourceObject, Exception exception, string messageResource, params object[] args)
			: base(sourceObject, exception, messageResource, args)
		{
		}
	}

	public class NoInputDelegateException : ComponentException
	{
		public NoInputDelegateException(Component sourceComponent) : base(sourceComponent, null, Resources.NoInputDelegateException)
		{
		}
	}

	public class OutputDelegateFailedException : ComponentException
	{
		public OutputDelegateFailedException(Component sourceComponent, Exception exception, Delegate output)
			: base(sourceComponent, exception, Resources.OutputDelegateFailedException, output.Method.Name, sourceComponent.Name)
		{
		}
	}

	public class SourceDelegateFailedException : ComponentException
	{
		public SourceDelegateFailedException(Component sourceComponent, Exception exception, Delegate source)
			: base(sourceComponent, exception, Resources.SourceDelegateFailedException, source.Method.Name, sourceComponent.Name)
		{
		}
	}

	public abstract class WorkflowException : ToolkitException
	{

		public WorkflowException(object sourceObject, Exception exception, string messageResource, params object[] args)
			: base(sourceObject, exception, messageResource, args)
		{
		}
	}
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
	public abstract class InputOutput : Component, IInputOutput
	{
		private InputConnector m_Input;
		private InputConnector m_Output;

		public InputOutput()
			: base()
		{
			m_Input = new InputConnector(this);
			m_Output = new InputConnector(this);
		}

		protected void DoOutput(object obj)
		{
			Output.Put(obj);
		}

		public InputConnector Input
		{
			get
			{
				return m_Input;
			}
		}

		public InputConnector Output
		{
			get
			{
				return m_Output;
			}
		}
	}
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
	public class Pipe : InputOutput
	{
		ObjectQueue m_ObjectQueue;
		SourceReader m_SourceReader;

		public Pipe()
			: this(1)
		{
		}

		public Pipe(int capacity)
		{
			// Zero means an unbuffered pipe with no reader thread; a negative capacity reaches
			// ObjectQueue and throws there.
			if (capacity == 0)
			{
				// In the degenerate case, just connect the input to the output.
				Input.Connect(Output);
				return;
			}

			m_ObjectQueue = new ObjectQueue(capacity);
			m_SourceReader = new SourceReader();

			Add(m_ObjectQueue);
			Add(m_SourceReader);

			Input.Connect(m_ObjectQueue.Input);
			// The reader pulls from the queue on its own thread, which separates producer and
			// consumer by up to capacity items.
			m_SourceReader.Consumer.Connect(m_ObjectQueue.Supplier);
			m_SourceReader.Output.Connect(Output);
		}
	}
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
	public class Sequence : Component
	{
		public void Add(params Component[] components)
		{
			foreach (Component component in components)
			{
				if (component != null)
				{
					AddSequenceComponent(component);
				}
			}
		}

		protected void AddSequenceComponent(Component component)
		{
			IInput input = component as IInput;
			// The first component takes the sequence's own input if the sequence has one; each
			// later one is fed from the previous component's output.
			if (LastComponent == null)   // no component yet
			{
				IInput sequenceInput = this as IInput;
				if ((sequenceInput != null) && (input != null))
				{
					sequenceInput.Input.Connect(input.Input);
				}
			}
			else if (input != null)
			{
				((IOutput)LastComponent).Output.Connect(input.Input);
			}

			IOutput ouput = this as IOutput;
			if (ouput != null)
			{
				((IOutput)component).Output.Connect(ouput.Output);
			}
			// Added last, because LastComponent must still refer to the previous component while
			// wiring.
			base.Add(component);
		}

		protected override void Remove(Component component)
		{
			throw new NotImplementedException(this);
		}
	}
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
	public class SourceReader : Component, IConsumer, IOutput
	{
		Thread m_Worker;
		SourceConnector m_Consumer;
		InputConnector m_Output;

		ThreadPriority m_Priority = ThreadPriority.Normal;

		public SourceReader()
		{
			m_Consumer = new SourceConnector(this);
			m_Output = new InputConnector(this);
		}

		public SourceConnector Consumer
		{
			get
			{
				return m_Consumer;
			}
		}

		public ThreadPriority Priority
		{
			get
			{
				// The getter always resets and returns Normal, and the value is never applied to
				// m_Worker.
				m_Priority = ThreadPriority.Normal;
				return m_Priority;
			}
			set
			{
				m_Priority = value;
			}
		}

		protected override void OnStart()
		{
			m_Worker = new Thread(DoWork);
			m_Worker.Name = Resources.SourceReaderName;
			// Running is set before the thread starts, so the worker does not take the Stopped
			// path as its first step.
			LocalState = ActivityState.Running;
			m_Worker.Start();
		}

		protected override void OnSuspend()
		{
			LocalState = ActivityState.Suspending;
			// The caller already holds m_Lock from Suspend, which Monitor.Pulse requires; the
			// pulse wakes a worker waiting in the Suspended loop.
			Monitor.Pulse(m_Lock);
		}

		protected override void OnResume()
		{
			LocalState = ActivityState.Running;
			Monitor.Pulse(m_Lock);
		}

		protected override void OnStop()
		{
			// If LocalState is Stopped, we may be waiting to start so ignore suspension and don't wait for a result.
			if (LocalState != ActivityState.Stopped)
			{
				LocalState = ActivityState.Stopping;
			}
			Monitor.Pulse(m_Lock);
		}

		private void DoWork()
		{
			try
			{
				// Assuming here that all image objects are created on the "source reader" thread.
				Galtarix.Eclipse.Toolkit.Storage.ImageStorage.Initialize();

				object obj;

				do
				{
					lock (m_Lock)
					{
						// Runs the state machine under m_Lock: Stopping becomes Stopped and
						// leaves, Suspending becomes Suspended and waits for a pulse from OnResume
						// or OnStop.
						while (LocalState != ActivityState.Running)
						{
							// The checks run in this order so that a Stopping request seen while
							// Suspended ends the worker on the next pulse instead of waiting
							// again.
							if (LocalState == ActivityState.Stopping)
							{
								LocalState = ActivityState.Stopped;
							}

							if (LocalState == ActivityState.Stopped)
							{
								break;
							}

							if (LocalState == ActivityState.Suspending)
							{
								LocalState = ActivityState.Suspended;
							}

							if (LocalState == ActivityState.Suspended)
							{
								Monitor.Wait(m_Lock);
							}
						}
						if (LocalState == ActivityState.Stopped)
						{
							break;
						}
					}
					// Get and Put run outside the lock so that Suspend and Stop can take m_Lock
					// while the worker is blocked on a queue.
					obj = Consumer.Get();
					// The null end marker is also passed on, so every later stage sees end of
					// stream before this loop exits.
					Output.Put(obj);
				} while (obj != null);

				LocalState = ActivityState.Stopped;
			}
			catch
			{
				throw;
			}
			finally
			{
				// Always ends in Stopped and frees the worker reference, even when Get or Put
				// throws, so Start can be called again afterwards.
				lock (m_Lock)
				{
					LocalState = ActivityState.Stopped;
					Galtarix.Eclipse.Toolkit.Storage.ImageStorage.Terminate();
					m_Worker = null;
				}
			}
		}

		public InputConnector Output
		{
			get
			{
				return m_Output;
			}
		}
	}
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
	/// <summary>
	/// This class supports accumulating timer data for named time intervals that 
	/// start and stop multiple times.  It was originally developed to aid in 
	/// performance analysis and has also proven useful for coarse debugging.
	/// Timers.Start() begins the timing of an operation.  Timers.Stop() ends the
	/// timing of the operation.  All timers may exist in a single instance of 
	/// this class or multiple instances may be used.  If a Timers reference is 
	/// passed to a component prior to the start() method for the component,  then 
	/// the component and its children will use the Timers reference to accumulate 
	/// timer data.
	/// </summary>
	public class Timers
	{
		private Dictionary<string, Timer> m_TimerDictionary;
		private object m_Lock = new object();

		public Timers()
		{
			m_TimerDictionary = new Dictionary<string, Timer>();
		}

		public void Start(string name)
		{
			lock (m_Lock)
			{
				Timer timer;
				// Keys are per thread, e.g. "Get-1234", so the same name timed on two reader
				// threads is kept as two separate rows.
				string key = name + "-" + GetCurrentThreadId();
				if (m_TimerDictionary.ContainsKey(key))
				{
					timer = m_TimerDictionary[key];
				}
				else
				{
					timer = new Timer();
					m_TimerDictionary.Add(key, timer);
				}
				timer.Start();
			}
		}

		public void Stop(string name)
		{
			lock (m_Lock)
			{
				string key = name + "-" + GetCurrentThreadId();
				// Stop without a matching Start on this thread is ignored.
				if (m_TimerDictionary.ContainsKey(key))
				{
					Timer timer = m_TimerDictionary[key];
					timer.Stop();
				}
			}
		}

		public void Reset()
		{
			// Runs without m_Lock, so a Start on another thread that adds a key during the loop
			// makes the enumeration throw.
			foreach (String key in m_TimerDictionary.Keys)
			{
				Timer timer = m_TimerDictionary[key];
				timer.Reset();
			}
		}

		public string TimerInfo
		{
			get
			{
				lock (m_Lock)
				{
					// Generate a report similar to the the data kept by a profile.
					System.Text.StringBuilder sb = new System.Text.StringBuilder(100);

					string stringLine1 = "{0,-40} {1,-26} {2,-5}  {3,-22}\r\n";
					string stringLine2 = "{0,-40} {1,8:f3}   {2,8:f3}    {3,3:d} {4,5:d}  {5,5:f0}    {6,5:f0}   {7,3:d}\r\n";

					sb.Append(string.Format(stringLine1, "Connector Name", "Total Time(sec)       ", "Count", "Average Time(msec)    "));
					sb.Append(string.Format(stringLine1, "              ", "     CPU    Elapsed      %", "     ", "  CPU  Elapsed     %"));
					sb.Append(string.Format(stringLine1, "--------------", "--------------------------", "-----", "----------------------"));

					foreach (String key in m_TimerDictionary.Keys)
					{
						Timer timer = m_TimerDictionary[key];
						int pctElapse = 0;
						int pctCpuElapse = 0;
						// Percentages are left at 0 when the divisor is zero; e.g. 0.5 s CPU over
						// 2 s elapsed gives 25.
						if (timer.ElapsedTime != 0)
							pctElapse = (int)Math.Round((timer.ThreadCPUTime * 100) / timer.ElapsedTime);
						if (timer.AverageElapsedTime != 0)
							pctCpuElapse = (int)Math.Round((timer.AverageThreadCPUTime * 100) / timer.AverageElapsedTime);

						string info = string.Format(stringLine2, key, timer.ThreadCPUTime, timer.ElapsedTime,
							pctElapse, timer.Count, timer.AverageThreadCPUTime, timer.AverageElapsedTime, pctCpuElapse);
						sb.Append(info);
					}
					return sb.ToString();
				}
			}
		}

		static int GetCurrentThreadId()
		{
			return Thread.CurrentThread.ManagedThreadId;
		}
	}
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
	public class Workflow : Component
	{
		private SourceComponent m_FlowSource;
		private Component m_Flow;
		private SourceReader m_Reader;

		public Workflow(SourceComponent flowSource, Component flow)
		{
			// A dedicated reader pulls from the source on its own thread and pushes into the
			// flow's input.
			m_Reader = new SourceReader();
			m_Reader.Priority = ThreadPriority.Highest;
			Add(flowSource);
			Add(m_Reader);
			Add(flow);
			FlowSource = flowSource;
			Flow = flow;
			m_Reader.Consumer.Connect(FlowSource.Supplier);
			// The flow must implement IInput, or the cast throws.
			m_Reader.Output.Connect(((IInput)Flow).Input);
		}

		public event EventHandler Starting;
		public event EventHandler Stopping;

		/// <summary>
		/// Only raises the Starting event; no timer is touched here.
		/// </summary>
		public void StartTimer()
		{
			if (Starting != null)
				Starting(this, null);
		}

		public void StopTimer()
		{
			if (Stopping != null)
				Stopping(this, null);
		}


		public SourceComponent FlowSource
		{
			get
			{
				return m_FlowSource;
			}
			set
			{
				m_FlowSource = value;
			}
		}

		public Component Flow
		{
			get
			{
				return m_Flow;
			}
			set
			{
				m_Flow = value;
			}
		}

		protected override void OnStart()
		{
			// A new Timers is made on each start and passed down to every child before any of them
			// starts.
			Timers = new Timers();
			base.OnStart();
		}
	}
}
