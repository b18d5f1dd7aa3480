/*
 * A new gun reloads from the moment it is constructed, so it is reloading at once and ready again
 * after 150 ms, which exceeds its ReloadTime of 100.
 */
using System.Threading;
using FEngine.Templates.Items;
using Xunit;

namespace FEngine.Tests
{
    public class GunTests
    {
        [Fact]
        public void GunReloadsForReloadTimeAfterLastShot()
        {
            Gun gun = new Gun();
            gun.ReloadTime = 100;

            Assert.True(gun.IsReloading);

            Thread.Sleep(150);
            Assert.False(gun.IsReloading);
        }
    }
}
