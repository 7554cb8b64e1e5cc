/*
 * Connectors link workflow components: an InputConnector hands an object on to its delegate, and a
 * ProcessConnector also returns the delegate's result. While the delegate runs, the call is timed
 * in the owning component's Timers under the connector's Name, if the component has Timers.
 * Connect points one connector at another's Put or Process, so components chain by connecting each
 * output to the next input. A call with no delegate set throws NoInputDelegateException.
 */
using System;

namespace Galtarix.Eclipse.Toolkit.Workflows
{
    /// <summary>
    /// Base of the connectors that join workflow components; it names the connection and times
    /// each call through it with the component's Timers.
    /// </summary>
    public abstract class Connector
    {
        private Component m_OfComponent;
        private string m_Name;

        protected Connector(Component component)
        {
            m_OfComponent = component;
        }

        /// <summary>
        /// The component this connector belongs to.
        /// </summary>
        public Component OfComponent
        {
            get
            {
                return m_OfComponent;
            }
        }

        /// <summary>
        /// Name of the timer row; the component's name unless one is given.
        /// </summary>
        public string Name
        {
            get
            {
                // Without a name of its own, a connector times under its component's name, so
                // connectors of one component share that row unless named.
                return m_Name ?? m_OfComponent.Name;
            }
            set
            {
                m_Name = value;
            }
        }

        protected void TimerStart()
        {
            // Timers is read on each call, so a component without Timers is simply not timed.
            Timers timers = m_OfComponent.Timers;
            if (timers != null)
            {
                timers.Start(Name);
            }
        }

        protected void TimerStop()
        {
            Timers timers = m_OfComponent.Timers;
            if (timers != null)
            {
                timers.Stop(Name);
            }
        }
    }

    public class InputConnector : Connector
    {
        private InputDelegate m_Delegate = null;

        public InputConnector(Component component)
            : base(component)
        {
        }

        public InputDelegate Delegate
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

        public void Put(object obj)
        {
            if (Delegate != null)
            {
                // The timed span covers everything the delegate does, including any connectors it
                // forwards to.
                TimerStart();
                Delegate(obj);
                TimerStop();
            }
            else
            {
                // With no delegate nothing handles the object, so the exception names the owning
                // component.
                throw new NoInputDelegateException(OfComponent);
            }
        }

        public void Connect(InputConnector input)
        {
            // After this, putting an object here runs the other connector's Put, with its own
            // delegate and timing.
            Delegate = new InputDelegate(input.Put);
        }
    }

    public class ProcessConnector : Connector
    {
        private ProcessDelegate m_Delegate = null;

        public ProcessConnector(Component component)
            : base(component)
        {
        }

        public ProcessDelegate Delegate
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

        public object Process(object obj)
        {
            if (Delegate != null)
            {
                TimerStart();
                // The result is held so the timer stops before it is returned.
                object retObj = Delegate(obj);
                TimerStop();

                return retObj;
            }
            else
            {
                throw new NoInputDelegateException(OfComponent);
            }
        }

        public void Connect(ProcessConnector process)
        {
            // As with the input connector, Process here forwards to the other connector's Process
            // and returns its result.
            Delegate = new ProcessDelegate(process.Process);
        }
    }
}
