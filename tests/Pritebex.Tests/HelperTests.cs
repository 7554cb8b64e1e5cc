/*
 * Tests small toolkit helpers. They cover a weak delegate reference that lets its target be
 * collected but keeps static methods callable, and repeat helpers that run a failing action a
 * given number of times. They also cover ObservableObject's property-change events, MAC address
 * formatting, TCP port helpers and recursive folder creation. The port test retries when the
 * picked port is lost, and the folder test removes its folders in finally.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Pritebex.Toolkit;
using Xunit;

namespace Pritebex.Tests
{
    public class HelperTests
    {
        private class Counter
        {
            public int Count;
            public void Increment() { Count++; }
            public static int StaticCalls;
            public static void StaticIncrement() { StaticCalls++; }
        }

        /// <summary>
        /// NoInlining keeps the Counter made here out of the caller's frame, so after return only
        /// the weak reference points to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakDelegateReference ReferToShortLivedCounter()
        {
            return new WeakDelegateReference(new Action(new Counter().Increment));
        }

        [Fact]
        public void WeakDelegateReference_CallsLiveTarget_AndLetsItBeCollected()
        {
            var counter = new Counter();
            var reference = new WeakDelegateReference(new Action(counter.Increment));
            ((Action)reference.Target)();
            Assert.Equal(1, counter.Count);
            // Keeps counter reachable up to here so it cannot be collected before the call and
            // count above.
            GC.KeepAlive(counter);

            var lost = ReferToShortLivedCounter();
            EfficientGC.Collect();
            Assert.False(lost.IsAlive);
            Assert.Null(lost.Target);

            // A delegate to a static method has no target object, and the reference is expected to
            // stay alive across a collection.
            var staticReference = new WeakDelegateReference(new Action(Counter.StaticIncrement));
            EfficientGC.Collect();
            Assert.True(staticReference.IsAlive);
            ((Action)staticReference.Target)();
            // StaticCalls is static, so this count holds only while no other test calls
            // StaticIncrement.
            Assert.Equal(1, Counter.StaticCalls);
        }

        [Fact]
        public void Repeat_RunsAFailingActionTheGivenNumberOfTimes()
        {
            int waited = 0;
            // Every run returns false, so RepeatAndWait is expected to run the action its full
            // count of 2 times.
            DispatcherHelper.RepeatAndWait(1, () => { waited++; return false; }, 2);

            int repeated = 0;
            bool exited = false;
            DispatcherHelper.Repeat(1, () => { repeated++; return false; }, 3, () => exited = true);
            // Waiting on exited, which Repeat's last argument sets, ensures all 3 runs are done
            // before the asserts.
            DispatcherHelper.RepeatAndWait(1, () => exited);

            Assert.Equal(2, waited);
            Assert.Equal(3, repeated);
        }

        private class Person : ObservableObject
        {
            private string _name;
            public string Name
            {
                get { return _name; }
                set { _name = value; RaisePropertyChanged("Name"); }
            }
            public void RaiseMany() { RaisePropertyChanged("A", "B"); }
            public void RaiseAll() { RaisePropertyChanged(); }
            public void Clear() { RemoveAllPropertyChangedEventHandlers(); }
        }

        [Fact]
        public void ObservableObject_RaisesNamesInOrder_AndStopsAfterRemoveAll()
        {
            var person = new Person();
            var names = new List<string>();
            person.PropertyChanged += (s, e) => names.Add(e.PropertyName);

            person.Name = "Ada";
            person.RaiseMany();
            person.RaiseAll();
            person.Clear();
            person.Name = "Bob";

            // RaisePropertyChanged with no names reports an empty name. After
            // RemoveAllPropertyChangedEventHandlers, setting "Bob" reaches no handler and adds
            // nothing.
            Assert.Equal(new[] { "Name", "A", "B", string.Empty }, names);
        }

        [Fact]
        public void PhysicalAddress_FormatsAsDashedHex()
        {
            // Six bytes come out as upper-case hex pairs joined by dashes.
            Assert.Equal("00-90-F5-24-81-C2", PhysicalAddress.Parse("0090F52481C2").ToFriendlyString());
        }

        [Fact]
        public void NetHelper_RandomPortIsBindable_AndAHeldPortIsNotAvailable()
        {
            // The port is free when picked, but another process may take it before it is bound
            // here; then a new one is picked.
            int port = 0;
            TcpListener listener = null;
            // At most five attempts: the when filter catches failures on attempts 1 to 4, and a
            // fifth SocketException propagates and fails the test.
            for (int attempt = 1; listener == null; attempt++)
            {
                port = NetHelper.GetRandomAvailableTcpPort();
                listener = new TcpListener(IPAddress.Loopback, port);
                try
                {
                    listener.Start();
                }
                catch (SocketException) when (attempt < 5)
                {
                    listener = null;
                }
            }
            try
            {
                // While the listener holds the port, the helper must report it as taken.
                Assert.False(NetHelper.GetIsTcpPortAvailable(port));
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void CreateRecursively_CreatesEveryMissingFolder_AndKeepsAnExistingOne()
        {
            string root = Path.Combine(Path.GetTempPath(), "Pritebex.Tests", Guid.NewGuid().ToString("N"));
            var leaf = new DirectoryInfo(Path.Combine(root, "a", "b", "c"));
            try
            {
                leaf.CreateRecursively();
                Assert.True(Directory.Exists(leaf.FullName));

                string marker = Path.Combine(leaf.FullName, "keep.txt");
                File.WriteAllText(marker, "x");
                // Calling again on a folder that already exists must neither recreate nor empty
                // it, which the marker file shows.
                new DirectoryInfo(leaf.FullName).CreateRecursively();
                Assert.True(File.Exists(marker));
            }
            finally
            {
                // Removes the whole per-test GUID folder, a/b/c included.
                Directory.Delete(root, true);
            }
        }
    }
}
