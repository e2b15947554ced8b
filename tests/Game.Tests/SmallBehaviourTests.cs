using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SmallBehaviourTests
    {
        [Fact]
        public void M7_RotatePlayerPitchReadsBackAcrossTheFold()
        {
            EngineHost.Reset();
            var rotate = new GameObject("Rotator").AddComponent<RotatePlayer>();

            rotate.SetRotation(-30);
            Assert.Equal(30f, rotate.GetAngle(), 3);

            // Pitching up past zero stores 350 degrees, which reads back as -10.
            rotate.SetRotation(40);
            Assert.Equal(350f, rotate.transform.eulerAngles.x, 3);
            Assert.Equal(-10f, rotate.GetAngle(), 3);
        }
    }
}
