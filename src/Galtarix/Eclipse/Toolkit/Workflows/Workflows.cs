using System;

namespace Galtarix.Eclipse.Toolkit.Workflows
{
    /// <summary>
    /// Status of a workflow activity.
    /// </summary>
    public enum ActivityState
    {
        /// <summary>
        /// Indicates that the supplier/process is ready to send/process objects.
        /// </summary>
        Running = 1,
        /// <summary>
        /// Indicates a graceful stop of the workflow.
        /// The suspension is initiated by the supplier.
        /// </summary>
        Suspending = 2,
        /// <summary>
        /// Indicates a state where all connected consumers are suspended,
        /// and the supplier is waiting to be resumed.
        /// </summary>
        Suspended = 4,
        /// <summary>
        /// The workflow is shutting down, is should only happen
        /// if an unhandled exception is present.
        /// </summary>
        Stopping = 8,
        /// <summary>
        /// Indicates that the workflow is stopped, all activities have stopped.
        /// </summary>
        Stopped = 16
    }
    /// <summary>
    /// Supplier: Method called by the connector to create new objects.
    /// </summary>
    /// <returns>An new object to be passed down the workflow.</returns>
    public delegate object SourceDelegate();

    /// <summary>
    /// Input: Method called by the connector to send objects to consumer.
    /// </summary>
    /// <param name="obj">An object from a supplier/process.</param>
    public delegate void InputDelegate(object obj);

    /// <summary>
    /// Process: Method called by the connector to send process objects.
    /// </summary>
    /// <param name="obj">An object from a supplier/process.</param>
    /// <returns>An new object to be passed down the workflow.</returns>
    public delegate object ProcessDelegate(object obj);

    /// <summary>
    /// Object for to test agains when deciding what object to go down
    /// a specific route.
    /// </summary>
    /// <param name="obj">An object from a supplier/process.</param>
    /// <returns>True if the object should go down the chosen route.</returns>
    public delegate bool ConditionDelegate(object obj);

    /// <summary>
    /// Interface for a workflow component with a single input that can be connected.
    /// </summary>
    public interface IInput
    {
        /// <summary>
        /// Access the connector of the Input.
        /// </summary>
        InputConnector Input
        {
            // Get-only, so callers cannot swap the connector out. The type is InputConnector, the
            // same type that IOutput.Output returns.
            get;
        }
    }
    /// <summary>
    /// Interface for a workflow component with a single output that can be connected.
    /// </summary>
    public interface IOutput
    {
        /// <summary>
        /// Access the connector of the Output.
        /// </summary>
        InputConnector Output
        {
            // Typed as InputConnector, like IInput.Input, so code written against either interface
            // gets the same connector type.
            get;
        }
    }
    /// <summary>
    /// Interface for a workflow component with a single source that can be connected.
    /// </summary>
    public interface ISupplier
    {
        /// <summary>
        /// Access the connector of the Supplier.
        /// </summary>
        SourceConnector Supplier
        {
            // Get-only. It shares the SourceConnector type with IConsumer.Consumer, so one
            // component can expose a single connector through both interfaces.
            get;
        }
    }
    /// <summary>
    /// Interface for a workflow component with a single consumer that can be connected.
    /// </summary>
    public interface IConsumer
    {
        /// <summary>
        /// Access the connector of the Consumer.
        /// </summary>
        SourceConnector Consumer
        {
            // Typed as SourceConnector, the same as ISupplier.Supplier. It is read-only, so an
            // implementer decides which connector instance callers see.
            get;
        }
    }
    /// <summary>
    /// Interface for a workflow component with a input/output that can be connected.
    /// </summary>
    public interface IProcess
    {
        /// <summary>
        /// Access the connector of the Input/Output.
        /// </summary>
        ProcessConnector Process
        {
            // Get-only. It returns ProcessConnector, the same type as IProcessor.Processor.
            get;
        }
    }
    /// <summary>
    /// Interface for a workflow component with a single processor that can be connected.
    /// </summary>
    public interface IProcessor
    {
        /// <summary>
        /// Access the connector of the Processor.
        /// </summary>
        ProcessConnector Processor
        {
            // Typed as ProcessConnector, like IProcess.Process. It has no setter, so it can't be
            // reassigned through this interface.
            get;
        }
    }

    /// <summary>
    /// Delegate to handle changes in the workflow activity state.
    /// </summary>
    public delegate void StateChangedHandler();
}
