// Plays the game through the example's scenes: what each part does, then the rules it rests on.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static engine, input and PlayerPrefs state, which is why parallel runs are
/// turned off above.
/// </summary>
public class GameTests
{
    static void Load(string scene)
    {
        // The builder is set on every load because Program.Main is not run by the tests.
        Engine.loadScene = Program.Build;
        SceneManager.LoadScene(scene);
        // One empty frame runs Awake, Start and a first Update for every live behaviour, so the
        // scripts have started before a test looks at the scene.
        Program.Play("");
    }

    /// <summary>
    /// Templates are not live, so a name such as "npc1(Clone)" finds the first live clone and never
    /// the template.
    /// </summary>
    static GameObject Find(string name) => Engine.live.FirstOrDefault(g => g.name == name);

    static T Get<T>(string name) => Find(name).GetComponent<T>();

    // Puts player 1 at the origin facing left, everyone else far off, and the target in player 1's strike box.
    static GameObject Stage(string target = "npc1(Clone)")
    {
        // Layer 0 is Default, so this moves every live object on the NPC or Player layer and
        // leaves the camera on Default where it is.
        foreach (var g in Engine.live.Where(g => g.layer > 0)) g.transform.position = new Vector3(20, 10, 0);
        Find("player P1").transform.position = new Vector3(0, 0, 0);
        Find(target).transform.position = new Vector3(-2, 1.4f, 0);
        return Find(target);
    }

    [Fact]
    public void SubmitInMainMenuStartsTheRound()
    {
        Load("MainMenu");
        // Submit is the first frame's button here, and the test expects the play room to be built
        // from it.
        Program.Play("Submit");
        Assert.NotNull(Find("player P1"));
    }

    [Fact]
    public void PickingCyclesCharactersAndWrapsAtBothEnds()
    {
        // Starting from 3 (robot), Fire1 wraps forward to 0 (knight) and Fire2 wraps back to 3,
        // which the test also expects saved under animator_P1.
        PlayerPrefs.SetInt("animator_P1", 3);
        Load("MainMenu");
        Program.Play("Fire1_P1");
        Assert.Equal("knight", Get<Animator>("picker P1").runtimeAnimatorController.name);
        Program.Play("Fire2_P1");
        Assert.Equal("robot", Get<Animator>("picker P1").runtimeAnimatorController.name);
        Assert.Equal(3, PlayerPrefs.GetInt("animator_P1"));
    }

    [Fact]
    public void PlayersPlayTheirPickedCharacters()
    {
        // Indices into Program.anims: 2 is pirate and 0 is knight.
        PlayerPrefs.SetInt("animator_P1", 2);
        PlayerPrefs.SetInt("animator_P2", 0);
        Load("PlayRoom");
        Assert.Equal("pirate", Get<Animator>("player P1").runtimeAnimatorController.name);
        Assert.Equal("knight", Get<Animator>("player P2").runtimeAnimatorController.name);
    }

    [Fact]
    public void TheRoomFillsWithACrowdAndPlayersStartAnywhere()
    {
        Load("PlayRoom");
        var npcs = Engine.live.Where(g => g.layer == LayerMask.NameToLayer("NPC")).ToList();
        // The test expects thirty clones each of the first three templates and one each of the
        // last three, all with x from -28 to 28.
        Assert.Equal(new[] { 30, 30, 30, 1, 1, 1 }, Enumerable.Range(1, 6).Select(i => npcs.Count(g => g.name == $"npc{i}(Clone)")));
        Assert.All(npcs, g => Assert.InRange(g.transform.position.x, -28, 28));
        Assert.NotEqual(Find("player P1").transform.position.x, Find("player P2").transform.position.x);
    }

    [Fact]
    public void PlayersMoveFaceTheirWayAndWalk()
    {
        Load("PlayRoom");
        var player = Find("player P1").transform;
        player.position = new Vector3(0, 0, 0);
        // Thirty frames of 1/60 s make half a second, so reaching x 5 from the origin means 10
        // units per second at full axis.
        Program.Play("30 Horizontal_P1=1 Vertical_P1=-0.5");
        Assert.Equal(5, player.position.x, 3);
        Assert.Equal(97.5, player.position.z, 3);
        Assert.True(Get<SpriteRenderer>("player P1").flipX);
        Assert.Equal(1, Get<Animator>("player P1").GetInteger("anim"));
        // One frame with the axis reversed; the previous line's axes are cleared, so only
        // Horizontal_P1 is held.
        Program.Play("Horizontal_P1=-1");
        Assert.False(Get<SpriteRenderer>("player P1").flipX);
        // With no axes held the walk animation value is expected back at 0.
        Program.Play("");
        Assert.Equal(0, Get<Animator>("player P1").GetInteger("anim"));
    }

    [Fact]
    public void TheCrowdWandersAndTurns()
    {
        Load("PlayRoom");
        Program.Play("");
        var npc = Get<npcMovement>("npc1(Clone)");
        var direction = npc.direction;
        var x = npc.transform.position.x;
        Program.Play("");
        // One default frame is 1/60 s, so a shift of direction.x / 6 is ten times direction.x per
        // second.
        Assert.Equal(x + direction.x / 6, npc.transform.position.x, 3);
        Assert.Equal(direction.x > 0.1, Get<SpriteRenderer>("npc1(Clone)").flipX);
        // 300 frames are five seconds, long enough for the test to expect a new direction.
        Program.Play("300");
        Assert.NotEqual(direction.x, npc.direction.x);
    }

    [Theory]
    [InlineData(-29, 0, 28.4, 0)]
    [InlineData(29, 0, -28.4, 0)]
    [InlineData(0, -17, 0, 14.5)]
    [InlineData(0, 15, 0, -16)]
    public void LeavingAnEdgeWrapsToTheOpposite(float x, float y, float wrappedX, float wrappedY)
    {
        Load("PlayRoom");
        // Movement is turned off so only the wrapping moves the NPC during its one frame.
        Get<npcMovement>("npc1(Clone)").enabled = false;
        var npc = Find("npc1(Clone)").transform;
        // For example x -29 is past the left edge and is expected at 28.4; the vertical limits are
        // uneven, with -17 going to 14.5 and 15 going to -16.
        npc.position = new Vector3(x, y, 0);
        Program.Play("");
        Assert.Equal(wrappedX, npc.position.x, 3);
        Assert.Equal(wrappedY, npc.position.y, 3);
    }

    [Fact]
    public void StrikingAnNpcKillsItAndADecoyWalksIn()
    {
        Load("PlayRoom");
        var npc = Stage();
        Program.Play("Fire1_P1");
        Assert.True(npc.GetComponent<Animator>().GetBool("Death"));
        Assert.False(npc.GetComponent<npcMovement>().enabled);
        Assert.True(npc.GetComponent<isDead>().dead);
        Assert.True(Get<AudioSource>("player P1").isPlaying);
        Program.Play("");
        Assert.Equal(1, Get<Animator>("decoy(Clone)").GetInteger("anim"));
    }

    [Fact]
    public void StrikingAPlayerDownsItAndShakesTheCamera()
    {
        Load("PlayRoom");
        Stage("player P2");
        Program.Play("Fire1_P1");
        Assert.True(Get<Animator>("player P2").GetBool("Death"));
        Assert.False(Get<PlayerMovement>("player P2").enabled);
        Assert.False(Get<attackScript>("player P2").enabled);
        Assert.Equal(0.5f, Get<cameraShake>("camera").shakeDuration);
        Assert.NotNull(Find("death sound(Clone)"));
        Assert.NotNull(Find("red flash(Clone)"));
    }

    [Theory]
    [InlineData("Fire1_P1")]
    [InlineData("Fire2_P1")]
    public void AStrikeOrFeintWaitsOutTheCooldown(string first)
    {
        Load("PlayRoom");
        Program.Play(first);
        // The first action happens with nothing in reach; the target is staged afterwards, so the
        // second strike could hit and is expected to miss while the cooldown runs.
        var npc = Stage().GetComponent<isDead>();
        Program.Play("Fire1_P1");
        Assert.False(npc.dead);
        // During these 300 frames (five seconds) the crowd and players move, so the target is
        // staged again before the next strike.
        Program.Play("300");
        Stage();
        Program.Play("Fire1_P1");
        Assert.True(npc.dead);
    }

    [Fact]
    public void AFeintPlaysTheStrikeWithoutHitting()
    {
        Load("PlayRoom");
        var npc = Stage();
        Program.Play("Fire2_P1");
        Assert.True(Get<AudioSource>("player P1").isPlaying);
        Assert.True(Get<Animator>("player P1").GetBool("isAttacking"));
        Assert.False(npc.GetComponent<isDead>().dead);
        // A second feint right away is expected to be refused by the cooldown, leaving isAttacking
        // false.
        Program.Play("Fire2_P1");
        Assert.False(Get<Animator>("player P1").GetBool("isAttacking"));
        Program.Play("300");
        Program.Play("Fire2_P1");
        Assert.True(Get<Animator>("player P1").GetBool("isAttacking"));
    }

    [Fact]
    public void TheCameraShakesThenReturns()
    {
        Load("PlayRoom");
        Get<cameraShake>("camera").shakeDuration = 0.5f;
        Program.Play("");
        Assert.NotEqual(0, Find("camera").transform.position.x);
        // Thirty more frames carry the clock past the half second of shaking.
        Program.Play("30");
        Assert.Equal(new Vector3(0, 0, -10), Find("camera").transform.position);
    }

    [Fact]
    public void TheDeadFadeOut()
    {
        Load("PlayRoom");
        Get<isDead>("npc1(Clone)").dead = true;
        // Sixty frames make one second of fading.
        Program.Play("60");
        Assert.InRange(Get<SpriteRenderer>("npc1(Clone)").color.a, 0.5f, 0.9f);
        Program.Play("300");
        Assert.True(Get<SpriteRenderer>("npc1(Clone)").color.a <= 0);
    }

    [Fact]
    public void EffectsAreGoneAfterTheirTime()
    {
        Load("PlayRoom");
        Program.Play("Fire1_P1");
        Assert.NotNull(Find("strike(Clone)"));
        // 65 frames, a little over a second, carry the clock past the effect's delayed Destroy;
        // that timer removes it from the live list, so Find returns null.
        Program.Play("65");
        Assert.Null(Find("strike(Clone)"));
    }

    [Fact]
    public void ShadowsFollowTheirObjects()
    {
        Load("PlayRoom");
        var player = Find("player P1").transform;
        // The shadow clone is the only live object parented to player 1.
        var shadow = Engine.live.Single(g => g.transform.parent == player).transform;
        Assert.Equal(player.position.y + 0.1, shadow.position.y, 3);
        Program.Play("30 Horizontal_P1=1");
        Assert.Equal(player.position.x, shadow.position.x, 3);
    }

    [Fact]
    public void TheTitleBobsAroundWhereItStarted()
    {
        Load("MainMenu");
        // 120 samples taken ten frames apart cover 1200 frames, twenty seconds of bobbing.
        var ys = Enumerable.Range(0, 120).Select(_ => { Program.Play("10"); return Find("title").transform.position.y; }).ToList();
        Assert.All(ys, y => Assert.InRange(y, -0.3f, 2.3f));
        // A peak above 2 must be followed by a value below 0, so the title moves both up and down.
        Assert.True(ys.Max() > 2 && ys.Skip(ys.IndexOf(ys.Max())).Min() < 0);
    }

    [Fact]
    public void TheRoundEndsWhenOnePlayerStands()
    {
        Load("PlayRoom");
        // Submit while both players stand is expected to leave the round running with the text
        // hidden.
        Program.Play("Submit");
        Assert.False(Get<Text>("win text").enabled);
        Get<PlayerMovement>("player P2").enabled = false;
        Program.Play("");
        Assert.True(Get<Text>("win text").enabled);
        // Submit with the round over reloads the play room, so the Get calls after it reach fresh
        // objects and player 2 must be disabled again.
        Program.Play("Submit");
        Assert.False(Get<Text>("win text").enabled);
        Get<PlayerMovement>("player P2").enabled = false;
        // Cancel with the round over is expected to return to the main menu, where the title
        // lives.
        Program.Play("Cancel");
        Assert.NotNull(Find("title"));
    }

    [Fact]
    public void TheWaterEditorRebuildsOutsidePlayModeOnly()
    {
        // This object is created outside any scene load and stays live until the next LoadScene
        // clears the list.
        var water = new GameObject("water") { transform = { position = new Vector3(1, 2, 0) } };
        var line = water.AddComponent<LineRenderer>();
        var editor = new VibrationStringEditor { target = water.AddComponent<VibrationString>(), edits = { ["nodes"] = "5", ["width"] = "8" } };
        Application.isPlaying = false;
        editor.OnInspectorGUI();
        // With the water at x 1, five nodes over width 8 are spaced 8 / 4 = 2 apart, giving 1, 3,
        // 5, 7 and 9.
        Assert.Equal(new[] { 1f, 3, 5, 7, 9 }, Enumerable.Range(0, 5).Select(i => line.GetPosition(i).x));
        Application.isPlaying = true;
        editor.edits["nodes"] = "3";
        editor.OnInspectorGUI();
        // In play mode the line is expected unchanged, still holding five positions.
        Assert.Equal(5, line.positionCount);
    }
}
