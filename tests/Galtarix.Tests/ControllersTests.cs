using System.Collections.Generic;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.Controllers;
using Xunit;

namespace Galtarix.Tests
{
    public class ControllersTests
    {
        /// <summary>A group with one toggle whose handler mirrors it into a second toggle.</summary>
        private class Group : ControllerGroupManager
        {
            public readonly ToggleSetting Source = new ToggleSetting(false);
            public readonly ToggleSetting Mirror = new ToggleSetting(false);
            public readonly List<Changes> SourceChanges = new List<Changes>();
            public readonly List<Changes> MirrorChanges = new List<Changes>();

            public Group()
            {
                // The controllers are added inside an action. Events raised while adding them are
                // then cleared, so every test starts with empty change lists.
                DoInAction(delegate()
                {
                    AddController(Source, "Source", delegate(object s, ChangedEventArgs e)
                    {
                        SourceChanges.Add(e.Changes);
                        // This write happens inside Source's handler, so Mirror's change is
                        // reported as internal.
                        Mirror.Value = Source.Value;
                    });
                    AddController(Mirror, "Mirror", delegate(object s, ChangedEventArgs e) { MirrorChanges.Add(e.Changes); });
                });
                SourceChanges.Clear();
                MirrorChanges.Clear();
            }
        }

        [Fact]
        public void BoundControlFollowsValueAndEnabled()
        {
            Group group = new Group();
            CheckBox box = new CheckBox();
            group.Source.AddControl(box, delegate(object s, ChangedEventArgs e)
            {
                ((CheckBox)e.Control).Checked = ((ToggleSetting)s).Value;
                ((CheckBox)e.Control).Enabled = ((ToggleSetting)s).Enabled;
            });

            group.Source.Value = true;
            Assert.True(box.Checked);
            // Disabling the group disables every controller in it, including Mirror, which has no
            // bound control.
            group.Enabled = false;
            Assert.False(box.Enabled);
            Assert.False(group.Mirror.Enabled);
            Assert.True(group.MirrorChanges[group.MirrorChanges.Count - 1].EnabledChanged);
        }

        [Fact]
        public void TransactionMergesChangesIntoOneEvent()
        {
            Group group = new Group();
            // Four writes inside one transaction arrive as a single event. Value went false to
            // true overall, so ValueChanged is set, and so is EnabledChanged.
            group.Transaction(delegate()
            {
                group.Source.Value = true;
                group.Source.Enabled = false;
                group.Source.Value = false;
                group.Source.Value = true;
            });

            Changes changes = Assert.Single(group.SourceChanges);
            Assert.True(changes.ValueChanged && changes.EnabledChanged);
            Assert.True(changes.IsExternal(ChangeFlags.Value));
            // The mirror was changed by the handler, so its change is internal.
            Changes mirrored = Assert.Single(group.MirrorChanges);
            Assert.True(mirrored.ValueChanged);
            Assert.False(mirrored.IsExternal(ChangeFlags.Value));
        }

        [Fact]
        public void UnchangedValueAndInternalActionsRaiseAccordingly()
        {
            Group group = new Group();
            // Writing the value it already holds raises no event.
            group.Source.Value = false;
            Assert.Empty(group.SourceChanges);

            // A change made inside DoInAction is marked internal even though the test code made
            // it.
            group.DoInAction(delegate() { group.Source.Value = true; });
            Assert.False(Assert.Single(group.SourceChanges).IsExternal(ChangeFlags.Value));
        }

        [Fact]
        public void RangeMapsBothWays()
        {
            // MapToRange(value, from) scales a value from the given range into this one. 128 of
            // 0..255 gives 50 of 0..100, and 50 gives 127.5, rounded to 128. 0 of 0..255 maps to
            // the -100 minimum. Bool turns 200 into 1. A zero-width source range 5..5 gives the
            // target minimum, 3.
            Range engine = new Range(0, 255);
            Range percent = new Range(0, 100);
            Assert.Equal(50, percent.MapToRange(128, engine));
            Assert.Equal(128, engine.MapToRange(50, percent));
            Assert.Equal(-100, new Range(-100, 100).MapToRange(0, engine));
            Assert.Equal(1, Range.Bool.MapToRange(200, engine));
            Assert.Equal(3, new Range(3, 9).MapToRange(7, new Range(5, 5)));
        }
    }
}
