/*
 * Checks, through a Probe subclass that logs both, that OnPropertyChanged runs the
 * NotifyPropertyChanging hook before PropertyChanged listeners, each with the same name.
 */
using System.Collections.Generic;
using DataReinforcedConcrete;
using Xunit;

namespace Tests.DataReinforcedConcrete
{
    public class VariableBaseTests
    {
        class Probe : VariableBase
        {
            public readonly List<string> Calls = new List<string>();
            public void Change(string name) { this.OnPropertyChanged(name); }
            protected override void NotifyPropertyChanging(string newName) { this.Calls.Add("hook " + newName); }
        }

        [Fact]
        public void HookRunsBeforeListenersAreTold()
        {
            Probe probe = new Probe();
            probe.PropertyChanged += (s, e) => probe.Calls.Add("listener " + e.PropertyName);

            probe.Change("b");

            // Hook and listener write to one list, so its order is the order of the calls.
            Assert.Equal(new[] { "hook b", "listener b" }, probe.Calls);
        }
    }
}
