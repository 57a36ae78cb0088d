using System;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WeaponRules {
    [Fact]
    public void WeaponTypeRunsFromOneUpToTheLevelAndTenAtMost() {
        var control = new WeaponControl();
        foreach (int level in new[] { 1, 4, 10, 12 }) {
            var types = Enumerable.Range(0, 400).Select(_ => control.getTypeOfWeapon(level)).Distinct().OrderBy(t => t);
            Assert.Equal(Enumerable.Range(1, Math.Min(level, 10)), types);
        }
    }
}
