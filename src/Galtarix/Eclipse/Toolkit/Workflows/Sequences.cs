using System;

namespace Galtarix.Eclipse.Toolkit.Workflows
{
    /// <summary>
    /// Interface for a workflow component with an input and an output that can be connected.
    /// </summary>
    public interface IInputOutput : IInput, IOutput
    {
    }

    /// <summary>
    /// A sequence whose input feeds its first component; the last component ends the flow.
    /// </summary>
    public class InputSequence : Sequence, IInput
    {
        private InputConnector m_Input;

        public InputSequence(params Component[] components)
        {
            // The input must exist before the components are added, so the first one is wired
            // to it.
            m_Input = new InputConnector(this);
            Add(components);
        }

        public InputConnector Input
        {
            get
            {
                return m_Input;
            }
        }
    }

    /// <summary>
    /// A sequence with an input that feeds its first component and an output that its last
    /// component feeds.
    /// </summary>
    public class InputOutputSequence : Sequence, IInputOutput
    {
        private InputConnector m_Input;
        private InputConnector m_Output;

        public InputOutputSequence()
        {
            m_Input = new InputConnector(this);
            m_Output = new InputConnector(this);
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

    public class NoSourceDelegateException : ComponentException
    {
        public NoSourceDelegateException(Component sourceComponent) : base(sourceComponent, null, Resources.NoSourceDelegateException)
        {
        }
    }

    public class InvalidQueueCapacityException : ComponentException
    {
        public InvalidQueueCapacityException(Component sourceComponent, int capacity)
            : base(sourceComponent, null, Resources.InvalidQueueCapacityException, capacity, sourceComponent.Name)
        {
        }
    }
}
