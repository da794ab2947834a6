using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the example does: its scenes, with frames and input given through the Unity stand-in's player.
public abstract class Play
{
    protected readonly StringWriter printed = new StringWriter();

    protected Play()
    {
        // Output goes to printed, so tests can look for lines such as "GAME OVER" or the
        // leaderboard post.
        Console.SetOut(printed);
        Scenes.Register();
        // Every test starts from a fresh menu.
        Player.Boot("scene_menu", 1);
    }

    protected static void Frames(int count)
    {
        for (var i = 0; i < count; i++)
            Player.Frame();
    }

    protected static void Until(Func<bool> done, int frames = 300)
    {
        // This gives up after the frame limit even if done never holds, so callers assert
        // afterwards.
        for (var i = 0; i < frames && !done(); i++)
            Player.Frame();
    }

    protected static void Key(string key)
    {
        // The key is seen held for one frame and released on the next.
        Player.KeyDown(key);
        Player.Frame();
        Player.KeyUp(key);
        Player.Frame();
    }

    protected static void Touch(float x, float y)
    {
        Player.Touch(x, y, TouchPhase.Began);
        Player.Frame();
    }

    protected static T Find<T>(string name) where T : Component => GameObject.Find(name)?.GetComponent<T>();
    protected static start_s Start => Find<start_s>("start");
    protected static triple_block_s Piece => Find<triple_block_s>("triple_block(Clone)");
    /// <summary>
    /// This is a copy, so objects destroyed in later frames do not change a list already taken.
    /// </summary>
    protected static IEnumerable<T> Live<T>() where T : Component => Player.live.Select(o => o.GetComponent<T>()).Where(c => c != null).ToList();

    // The colour of the block in a cell, -1 for none.
    protected static int Gem(int x, int y) => Start.all_blocks[x, y] != null ? Start.all_blocks[x, y].GetComponent<block_s>().index : -1;

    // From the menu, which turns the music on, into play: the loading screen, then a click.
    protected static void Playing()
    {
        Key("space");
        // Together with Key's two frames, this passes the 200-frame loading wait, so the click
        // starts play.
        Frames(199);
        Player.Click();
        Player.Frame();
    }

    // Sets the preview (top, middle and bottom gem) and runs until the next piece has taken it.
    protected static triple_block_s Spawn(int top, int middle, int bottom)
    {
        var preview = Find<gui_s>("gui_drawer");
        (preview.index1, preview.index2, preview.index3) = (top, middle, bottom);
        Until(() => Piece != null);
        // One more frame lets the new piece settle before it is moved.
        Player.Frame();
        return Piece;
    }

    // Drops a piece given as "column:top middle bottom", such as "2:105", with a, d and held s, until its blocks stand.
    protected static void Drop(string piece)
    {
        // The column and gems are single digits at fixed places: column at 0, gems at 2, 3 and 4.
        var column = piece[0] - '0';
        var falling = Spawn(piece[2] - '0', piece[3] - '0', piece[4] - '0');
        for (var i = 0; i < 6 && falling.pos_x() != column; i++)
            Key(falling.pos_x() > column ? "a" : "d");
        Player.KeyDown("s");
        // s stays held until the piece has landed and its blocks stand on their own.
        Until(() => Piece == null);
        Player.KeyUp("s");
        Player.Frame();
    }

    // Stacks column 2 up to row 14, which ends the game.
    protected static void GameOver()
    {
        Playing();
        // Five pieces of 0, 1, 2 fill rows 0 to 14 with no three alike in a line, so nothing
        // bursts.
        for (var i = 0; i < 5; i++)
            Drop("2:012");
    }

    protected static void EndButtons()
    {
        Until(() => GameObject.Find("again_button(Clone)") != null);
        // The buttons get one more frame after the again button appears.
        Player.Frame();
    }
}
