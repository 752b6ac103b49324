/*
 * Exercises the level's props by sending trigger, collision and tap commands to named objects in
 * Level1: checkpoints, the section activator, the bridge, falling platforms, the pushed truck, hit
 * particles and boost. It also checks the menu's pulsing Play button. Each test reads Rigidbody,
 * transform and activity state right after its command.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PropsTests
{
    static Rigidbody Body(string name) { return Obj(name).GetComponent<Rigidbody>(); }

    [Fact]
    public void J30_CheckpointsSetTheRespawnAndRepositionPoints()
    {
        Level();
        // Entering the checkpoint moves the respawn point, so the free revive after the fall lands
        // at near_Checkpoint instead of at the start.
        Do("enter checkpoint", "enter fall_zone", "tap Game_Manager.Revive_chance");
        Assert.Equal(At("near_Checkpoint"), At("player"));
        Do("enter reposition_checkpoint", "tap Game_Manager.Reposition_Vehicle");
        Assert.Equal(new Vector3(0f, 1f, 150f).ToString(), At("player").ToString());
    }

    [Fact]
    public void J31_TheEnvironmentActivatorShowsTheNextSectionWhenThePlayerEnters()
    {
        Level();
        Assert.False(On("upcoming_objects"));
        Do("enter environment_activator player");
        Assert.True(On("upcoming_objects"));
    }

    [Fact]
    public void J32_TheBridgeTurnsToPhysicsAndTheExitTriggerMakesItKinematicAgain()
    {
        Level();
        Do("enter bridge");
        Assert.False(Body("BridgeRigidbody1").isKinematic);
        Assert.False(Body("BridgeRigidbody2").isKinematic);
        Do("enter bridge_exit");
        Assert.True(Body("BridgeRigidbody2").isKinematic);
    }

    [Fact]
    public void J33_PlatformsDropOnContactAndResetFrozenInPlace()
    {
        Level();
        // A stay contact on platform1 turns on its gravity and frees all its constraints, while
        // the untouched platform2 stays frozen.
        Do("stay platform1");
        Assert.True(Body("platform1").useGravity);
        Assert.Equal(RigidbodyConstraints.None, Body("platform1").constraints);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Body("platform2").constraints);
        Obj("platform1").transform.localPosition = new Vector3(2f, -30f, 300f);
        // reset_position puts the platform back at its start and freezes it again, undoing the
        // drop.
        Do("tap reset_rigid_positions.reset_position");
        Assert.Equal(new Vector3(0f, 1f, 300f), Obj("platform1").transform.localPosition);
        Assert.False(Body("platform1").useGravity);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Body("platform1").constraints);
    }

    [Fact]
    public void J34_ThePushedVehicleSpeedsUpTowardsMinusXUntilItHitsWorldBounds()
    {
        Level();
        float speed = Body("truck").velocity.x;
        Do("wait 1");
        // The truck's x velocity falls by more than 5 in one second, so it is pushed ever harder
        // towards minus x rather than moving at a set speed.
        Assert.True(Body("truck").velocity.x < speed - 5f);
        Assert.True(At("truck").x < 50f);
        // Hitting WorldBounds stops the truck for good, shows enable_obj and turns off the push
        // script.
        Do("hit truck WorldBounds");
        Vector3 stopped = At("truck");
        Do("wait 1");
        Assert.Equal(stopped, At("truck"));
        Assert.True(On("enable_obj"));
        Assert.False(Obj("truck").GetComponent<moveVehicleFWD>().enabled);
    }

    [Fact]
    public void J35_HitsMakeOneParticleBurstPerHalfSecondAndNoneFromTheFinish()
    {
        Level();
        // Two hits at once make a single particle clone. The wall hit right after the Finish hit
        // still leaves one clone, and only the wall hit 0.6 s later adds a second.
        Do("hit player wall", "hit player wall");
        Assert.Single(Engine.Objects, o => o.name == "hit_particles(Clone)");
        Assert.True(On("hit_particles(Clone)"));
        Do("wait 0.6", "hit player Finish", "hit player wall");
        Assert.Single(Engine.Objects, o => o.name == "hit_particles(Clone)");
        Do("wait 0.6", "hit player wall");
        Assert.Equal(2, Engine.Objects.Count(o => o.name == "hit_particles(Clone)"));
        // Every clone has been removed 2.1 s after the last burst.
        Do("wait 2.1");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "hit_particles(Clone)");
    }

    [Fact]
    public void J36_BoostShowsParticlesAndTheBoostSoundFollowsTheSoundSetting()
    {
        Level();
        Do("tap boost_effect.boost_enable true");
        Assert.True(On("boost_particles"));
        Do("tap boost_effect.boost_enable false");
        Assert.False(On("boost_particles"));
        var boost = Obj("PlaySound").GetComponent<AudioSource>();
        Do("tap PlaySound.off_boost_sound");
        Assert.Equal(0f, boost.volume);
        Do("tap PlaySound.play_boost_sound");
        Assert.Equal(1f, boost.volume);
    }

    [Fact]
    public void J37_ThePlayButtonPulsesAndTheMeshCombinerBatchesItsChildren()
    {
        Open("Menu");
        Do("wait 0.95");
        Assert.True(Obj("play_button").transform.localScale.x > 1.04f);
        Do("wait 0.5");
        Assert.True(Obj("play_button").transform.localScale.x < 1.01f);

        Level();
        // The combiner reports the children it batched as a single engine output line.
        Assert.True(Said("[batch] scenery: rocks, trees, fence"));
    }
}
