/*
 * Runs the effect hooks of a live match and checks what they change in the scene. Each test starts
 * an Ember-versus-Frost match, hangs a "Model" object under one fighter, and attaches hook
 * components that point at plain scene objects. It then changes facing, hit or animation state and
 * steps the host or calls a hook directly. Finally it asserts active flags, transforms and
 * particle state. The Health class exists only so the third test can find the spawned clone by
 * type.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xft;
using Xunit;

public class EffectTests : GameTest
{
    /// <summary>
    /// Any player value other than 1 picks player 2's fighter. The object is created without a
    /// parent and then reparented, so it ends up a direct child of that fighter's transform.
    /// </summary>
    GameObject Model(int player)
    {
        Transform fighter = (player == 1 ? UFE.GetPlayer1ControlsScript() : UFE.GetPlayer2ControlsScript()).transform;
        GameObject model = Scene.Obj("Model", null);
        model.transform.SetParent(fighter);
        return model;
    }

    /// <summary>
    /// Play has to come first: it activates the scene root that holds the managers, and only then
    /// are the players set and the game started.
    /// </summary>
    void StartMatch()
    {
        Play();
        UFE.SetPlayer1(Item("Ember").character);
        UFE.SetPlayer2(Item("Frost").character);
        UFE.StartGame(0.5f);
    }

    /// <summary>
    /// Only the Y angle is kept, so any X or Z tilt is cleared. The tests use it to set which way a
    /// fighter or model faces.
    /// </summary>
    static void Facing(GameObject go, float y) { go.transform.localEulerAngles = new Vector3(0, y, 0); }

    [Fact]
    public void FacingHooksPickTheMirroredSideAt270()
    {
        StartMatch();
        // The fighter's first child is set to -90 and the model to 270. Both are the same heading,
        // and the asserts expect every hook to read it as the mirrored side.
        Facing(UFE.GetPlayer2ControlsScript().transform.GetChild(0).gameObject, -90);
        GameObject model = Model(2);
        Facing(model, 270);
        FixChangeHand hand = model.AddComponent<FixChangeHand>();
        hand.rightHandObject = Scene.Obj("RightHandObject", model);
        hand.leftHandObject = Scene.Obj("LeftHandObject", model);
        FixObjectListener weapon = model.AddComponent<FixObjectListener>();
        weapon.rightSideWeapon = Scene.Obj("RightWeapon", model, false);
        weapon.leftSideWeapon = Scene.Obj("LeftWeapon", model, false);
        FixParticleListener particles = model.AddComponent<FixParticleListener>();
        particles.rightHandParticleEffect = Scene.Obj("RightFx", model, false);
        particles.leftHandParticleEffect = Scene.Obj("LeftFx", model, false);
        model.AddComponent<PlayerTag>().playerNum = 2;
        InverseScale scale = model.AddComponent<InverseScale>();
        scale.x = true;
        // The tag and the PlayerTag number tie the model to player 2. The fx object itself is
        // never tagged.
        model.tag = "Player";
        GameObject fx = Scene.Obj("Fx", null);
        Facing(fx, 90);
        fx.AddComponent<FixParticleRotation>();
        model.SetActive(true);
        fx.SetActive(true);
        // One step runs the new components' setup. After it, the hand shows its left object, the X
        // scale is flipped to -1, and the fx is expected to turn from 90 to 270.
        Host.Step();
        Assert.Equal((false, true), (hand.rightHandObject.activeSelf, hand.leftHandObject.activeSelf));
        Assert.Equal(new Vector3(-1, 1, 1), model.transform.localScale);
        // The angle is read back as 270 rather than -90 because localEulerAngles reports in the
        // 0–360 range.
        Assert.Equal(270, fx.transform.localEulerAngles.y);
        weapon.EnableObject();
        particles.EnableParticleEffect();
        // At 270 the sides differ from hook to hook: the weapon enables its left object but the
        // particle listener enables its right effect.
        Assert.Equal((true, false), (weapon.leftSideWeapon.activeSelf, weapon.rightSideWeapon.activeSelf));
        Assert.Equal((true, false), (particles.rightHandParticleEffect.activeSelf, particles.leftHandParticleEffect.activeSelf));
        particles.DisableParticleEffect();
        weapon.DisableObject();
        Assert.False(particles.rightHandParticleEffect.activeSelf || weapon.leftSideWeapon.activeSelf);

        // Turning back to 90 and stepping flips each choice: right hand, right weapon and left
        // effect.
        Facing(model, 90);
        Host.Step();
        weapon.EnableObject();
        particles.EnableParticleEffect();
        Assert.Equal((true, false), (hand.rightHandObject.activeSelf, hand.leftHandObject.activeSelf));
        Assert.Equal((false, true), (weapon.leftSideWeapon.activeSelf, weapon.rightSideWeapon.activeSelf));
        Assert.True(particles.leftHandParticleEffect.activeSelf);
    }

    [Fact]
    public void HitHooksClearTrailsEffectsAndPoses()
    {
        StartMatch();
        GameObject model = Model(2);
        FixEnableWeaponTrail trails = model.AddComponent<FixEnableWeaponTrail>();
        GameObject container = Scene.Obj("Trails", model);
        // The two trails share one container. With yoda set, EnableWeaponTrail is expected to show
        // the container and only the first trail, while EnableWeaponTrailSpecial shows both.
        trails.weaponTrail = new[] { Scene.Add<XWeaponTrail>("Trail0", container), Scene.Add<XWeaponTrail>("Trail1", container) };
        trails.yoda = true;
        FixParticleListener particles = model.AddComponent<FixParticleListener>();
        particles.rightHandParticleEffect = Scene.Obj("RightFx", model);
        particles.leftHandParticleEffect = Scene.Obj("LeftFx", model);
        // The null second slot is kept so that every later hit runs with an empty entry in the
        // unique-effect array.
        particles.uniqueParticleEffect = new[] { Scene.Obj("Unique0", model), null };
        FixChangeTransform pose = model.AddComponent<FixChangeTransform>();
        pose.objectToMove = Scene.Obj("Sword", model);
        pose.targetTransform = Scene.Obj("Target", model).transform;
        pose.targetTransform.localPosition = new Vector3(0, 2, 0);
        pose.origenTransform = Scene.Obj("Origin", model).transform;
        model.SetActive(true);
        Host.Step();
        Assert.False(container.activeSelf);
        trails.EnableWeaponTrail();
        Assert.Equal(new[] { true, true, false }, new[] { container, trails.weaponTrail[0].gameObject, trails.weaponTrail[1].gameObject }.Select(g => g.activeSelf));
        // TargetTransform is non-public, so it is called by reflection. If it is renamed,
        // GetMethod returns null and Invoke throws a NullReferenceException. The call is expected
        // to copy the target's local position, (0, 2, 0), onto the sword.
        typeof(FixChangeTransform).GetMethod("TargetTransform", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pose, null);
        Assert.Equal(new Vector3(0, 2, 0), pose.objectToMove.transform.localPosition);

        // The model hangs under player 2, yet it is the hit on player 1 that clears its hand and
        // unique effects and returns the sword to the origin's zero position, while its first
        // trail stays on. The hit on player 2 at 106 does the reverse: it hides the trail and
        // leaves the effects on.
        UFE.FireHit(UFE.GetPlayer1());
        Assert.True(trails.weaponTrail[0].gameObject.activeSelf);
        Assert.False(particles.leftHandParticleEffect.activeSelf || particles.rightHandParticleEffect.activeSelf || particles.uniqueParticleEffect[0].activeSelf);
        Assert.Equal(Vector3.zero, pose.objectToMove.transform.localPosition);
        particles.EnableUniqueParticle(0);
        particles.EnableParticleEffect();
        UFE.FireHit(UFE.GetPlayer2());
        Assert.False(trails.weaponTrail[0].gameObject.activeSelf);
        Assert.True(particles.uniqueParticleEffect[0].activeSelf && particles.leftHandParticleEffect.activeSelf);
        trails.EnableWeaponTrailSpecial();
        Assert.True(trails.weaponTrail.All(t => t.gameObject.activeSelf));
        trails.DisableWeaponTrail();
        Assert.False(container.activeSelf);
        particles.rightHandParticleEffect = null;
        // The right-hand effect is now unassigned. This hit is still expected to turn the left one
        // off.
        UFE.FireHit(UFE.GetPlayer1());
        Assert.False(particles.leftHandParticleEffect.activeSelf);
    }

    [Fact]
    public void FrameHooksPlayFlipbooksStopEffectsAndPlaceObjects()
    {
        StartMatch();
        GameObject model = Model(1);
        model.AddComponent<Renderer>();
        Scene.Obj("Body", model).AddComponent<Renderer>();
        Scene.Obj("Unused1", model);
        Scene.Obj("Unused2", model);
        // Each frame gets its own new "Specials" parent. The next two lines move frames 1 and 2
        // under frame 0's parent, so all three share one parent and two empty "Specials" objects
        // are left behind.
        GameObject[] frames = Enumerable.Range(0, 3).Select(i => Scene.Obj("Special" + i, Scene.Obj("Specials", model).gameObject, false)).ToArray();
        frames[1].transform.SetParent(frames[0].transform.parent);
        frames[2].transform.SetParent(frames[0].transform.parent);
        Scene.Obj("Ultimates", model);
        FixKyffuMultiMesh flipbook = model.AddComponent<FixKyffuMultiMesh>();
        FixLocalPos local = model.AddComponent<FixLocalPos>();
        local.pos = new Vector3(1, 0, 0);
        MecanimControl mecanim = model.AddComponent<MecanimControl>();
        mecanim.currentAnimationData.clipName = "standUp";
        ReposProjectile projectile = Scene.Add<ReposProjectile>("Projectile", root);
        projectile.transform.position = new Vector3(1, 1, 0);
        projectile.offset = new Vector3(0, 2, 0);
        ParticleSystem effect = Scene.Add<ParticleSystem>("Effect", root);
        CFX_AutoStopLoopedEffect stop = effect.gameObject.AddComponent<CFX_AutoStopLoopedEffect>();
        CFX_Demo_Translate translate = effect.gameObject.AddComponent<CFX_Demo_Translate>();
        OnDisableInstance spawner = Scene.Add<OnDisableInstance>("Spawner", root);
        spawner.prefab = Scene.Add<Health>("Health", Scene.Obj("Prefabs", null, false)).gameObject;
        spawner.offset = new Vector3(0, 1, 0);
        model.SetActive(true);
        Host.Step();
        // Child 0 is "Body", the first object created under the model.
        Renderer body = model.transform.GetChild(0).GetComponent<Renderer>();

        // The flipbook hides the body renderer and shows frame 0 at once. After 0.03 seconds only
        // frame 1 is visible. After another 0.03 seconds all frames are hidden and the body shows
        // again.
        flipbook.GoEnableCoroutine(0);
        Assert.Equal((false, true), (body.enabled, frames[0].activeSelf));
        Host.Step(0.03f);
        Assert.Equal(new[] { false, true, false }, frames.Select(f => f.activeSelf));
        Host.Step(0.03f);
        Assert.True(body.enabled);
        Assert.All(frames, f => Assert.False(f.activeSelf));
        // While the clip name is "standUp", the model is expected to stay at zero. Switching to
        // "kick" lets the hook move it to its pos of (1, 0, 0).
        Assert.Equal(Vector3.zero, model.transform.localPosition);
        mecanim.currentAnimationData.clipName = "kick";
        Host.Step();
        Assert.Equal(local.pos, model.transform.localPosition);
        // The projectile started at (1, 1, 0), and its (0, 2, 0) offset moves it to (1, 3, 0).
        Assert.Equal(new Vector3(1, 3, 0), projectile.transform.position);

        // After 25 steps the looped effect is expected to have stopped and its translate component
        // to be disabled.
        Host.Steps(25);
        Assert.False(effect.isPlaying);
        Assert.False(translate.enabled);
        // Deactivating the spawner is expected to clone the prefab at (0, 1, 0). The prefab itself
        // sits under an inactive parent, so the only Health the lookup should find is the
        // "(Clone)" copy.
        spawner.gameObject.SetActive(false);
        Health health = Object.FindObjectOfType<Health>();
        Assert.Equal("Health(Clone)", health.name);
        Assert.Equal(new Vector3(0, 1, 0), health.transform.position);
    }

    /// <summary>
    /// An empty component used only to find the spawned clone by type.
    /// </summary>
    class Health : MonoBehaviour { }
}
