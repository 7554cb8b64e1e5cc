/*
 * Tests the workflow toolkit with a small pipeline: a queue-backed SourceComponent feeds a
 * Doubler, a two-slot Pipe and a Collector. A null item is the end marker; each stage passes it
 * on, and it stops the workflow. Further tests cover connector timers, nested Timer start and stop
 * counting, queue capacity checks, and the exceptions thrown by unconnected connectors.
 */
using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit.Workflows;
using Xunit;

namespace Galtarix.Tests
{
    public class WorkflowTests
    {
        /// <summary>A processing component: doubles each number and passes the end marker on.</summary>
        private class Doubler : InputOutput
        {
            public Doubler()
            {
                // Null passes through unchanged so the end marker still reaches the collector; any
                // other item must be a boxed int.
                Input.Delegate = obj => DoOutput(obj == null ? null : (object)((int)obj * 2));
            }
        }

        /// <summary>The end of the flow: keeps what reaches it.</summary>
        private class Collector : Component, IInput
        {
            public readonly List<object> Items = new List<object>();
            private readonly InputConnector m_Input;

            public Collector()
            {
                m_Input = new InputConnector(this);
                m_Input.Delegate = Items.Add;
            }

            public InputConnector Input
            {
                get { return m_Input; }
            }
        }

        private static Workflow Run(Collector collector, params int[] items)
        {
            Queue<object> source = new Queue<object>();
            foreach (int item in items)
                source.Enqueue(item);
            // Null ends the flow; without it the source would call Dequeue on an empty Queue,
            // which throws.
            source.Enqueue(null);
            SourceComponent sourceComponent = new SourceComponent();
            sourceComponent.Supplier.Delegate = source.Dequeue;

            // Pipe(2) puts a queue of capacity two between the doubler and the collector, and item
            // order must survive it.
            Workflow workflow = new Workflow(sourceComponent, new InputSequence(new Doubler(), new Pipe(2), collector));
            workflow.Start();
            workflow.Wait(ActivityState.Stopped);
            return workflow;
        }

        [Fact]
        public void WorkflowPassesItemsThroughInOrderAndStops()
        {
            Collector collector = new Collector();
            Workflow workflow = Run(collector, 1, 2, 3, 4, 5);

            Assert.Equal(new object[] { 2, 4, 6, 8, 10, null }, collector.Items);
            Assert.Equal(ActivityState.Stopped, workflow.State);
        }

        [Fact]
        public void TimersCountEachConnectorsCalls()
        {
            Collector collector = new Collector();
            collector.Input.Name = "Collect";
            Workflow workflow = Run(collector, 1, 2, 3);

            // Three items and the end marker each pass the collector's input once.
            string row = Array.Find(workflow.Timers.TimerInfo.Split('\n'), line => line.StartsWith("Collect-"));
            Assert.NotNull(row);
            // The fifth whitespace-separated column of the Collect- row is read as the call count.
            Assert.Equal("4", row.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[4]);
        }

        [Fact]
        public void NestedTimerStartsCountOnce()
        {
            Timer timer = new Timer();
            // Starts nest: only the Stop matching the first Start counts. Count stays 0 after one
            // Stop and becomes 1 after the second.
            timer.Start();
            timer.Start();
            timer.Stop();
            Assert.Equal(0, timer.Count);
            timer.Stop();
            Assert.Equal(1, timer.Count);
            timer.Reset();
            Assert.Equal(0, timer.Count);
            Assert.Equal(0, timer.ElapsedTime);
        }

        [Fact]
        public void QueueCapacityBelowOneIsRefused()
        {
            Assert.Throws<InvalidQueueCapacityException>(() => new ObjectQueue(0));
            Assert.Throws<InvalidQueueCapacityException>(() => new Pipe(-1));
            ObjectQueue queue = new ObjectQueue(3);
            // A rejected set leaves the earlier capacity of 3 in place.
            Assert.Throws<InvalidQueueCapacityException>(() => queue.Capacity = 0);
            Assert.Equal(3, queue.Capacity);
        }

        [Fact]
        public void UnconnectedConnectorsRefuseToPassItems()
        {
            NoSourceDelegateException noSource = Assert.Throws<NoSourceDelegateException>(() => new SourceComponent().Supplier.Get());
            // The exception carries the component whose supplier had no delegate.
            Assert.IsType<SourceComponent>(noSource.SourceObject);
            Assert.Throws<NoInputDelegateException>(() => new InputSequence().Input.Put(1));
        }
    }
}
