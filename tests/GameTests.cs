/*
 * Drives the puzzle scene through the Play helpers: each test starts on the menu with Random
 * seeded with 1 and reaches play through the loading screen. Pieces are fed by setting the
 * preview, then steered with keys and taps. The board is read from start_s.all_blocks, with rows
 * counted up from 0 at the bottom. The last frame's drawn texts and what the ad and leaderboard
 * stubs kept or printed are read as well.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    [Fact]
    public void The_loading_screen_waits_200_frames_then_a_click_starts_play_with_pieces_from_the_preview()
    {
        // Space leaves the menu at the end of its first frame, so scene1 has run 1 + 197 + 1 = 199
        // frames when this click comes: too early, and the loading text is still drawn.
        Key("space");
        Frames(197);
        Player.Click();
        Player.Frame();
        Assert.Contains("start_s.loading_text", Player.drawn);
        Player.Frame();
        Assert.Contains("start_s.loading_continue", Player.drawn);
        Player.Click();
        Frames(2);
        Assert.Contains("start_s.score_border", Player.drawn);
        Assert.Contains(Start.audio.clip.name, new[] { "mus1", "mus2", "mus3" });
        Assert.True(Start.audio.isPlaying);

        // The new piece starts at column 2, row 14, with the preview's gems, and the preview is
        // expected to be drawn again with other gems.
        var piece = Spawn(1, 2, 3);
        Assert.Equal((2f, 14f), (piece.pos_x(), piece.pos_y()));
        Assert.Equal((1, 2, 3), (piece.block1_index, piece.block2_index, piece.block3_index));
        var preview = Find<gui_s>("gui_drawer");
        Assert.NotEqual((1, 2, 3), (preview.index1, preview.index2, preview.index3));
    }

    [Fact]
    public void Keys_and_touch_buttons_move_turn_and_drop_the_piece()
    {
        Playing();
        // Fills rows 0 to 2 of column 4, which later blocks the step left near the bottom.
        Drop("4:012");
        var piece = Spawn(3, 4, 5);
        for (var i = 0; i < 3; i++)
            Key("a");
        Assert.Equal(0, piece.pos_x());
        for (var i = 0; i < 6; i++)
            Key("d");
        Assert.Equal(5, piece.pos_x());
        Touch(60, 750);
        Assert.Equal(4, piece.pos_x());
        Touch(180, 750);
        Assert.Equal(5, piece.pos_x());

        // Each turn moves the bottom gem to the top: 3, 4, 5 becomes 5, 3, 4, then 4, 5, 3.
        Key("w");
        Assert.Equal((5, 3, 4), (piece.block1_index, piece.block2_index, piece.block3_index));
        Touch(420, 750);
        Assert.Equal((4, 5, 3), (piece.block1_index, piece.block2_index, piece.block3_index));
        // With two fingers only the first, held one, is expected to count: it sets down, and the
        // tap on the turn button does not turn the piece.
        Player.Touch(420, 600, TouchPhase.Stationary);
        Player.Touch(420, 750, TouchPhase.Began);
        Player.Frame();
        Assert.Equal((4, 5, 3, 1), (piece.block1_index, piece.block2_index, piece.block3_index, piece.down));
        Player.Frame();
        Assert.Equal(0, piece.down);

        // Held s is expected to drop a row every second frame: 10 frames, 5 rows.
        Player.KeyDown("s");
        Frames(3);
        var row = piece.pos_y();
        Frames(10);
        Assert.Equal(row - 5, piece.pos_y());
        Until(() => piece.pos_y() <= 2);
        Player.KeyUp("s");
        // At row 2 or below, column 4 is filled, so the step left is refused.
        Key("a");
        Assert.Equal(5, piece.pos_x());
    }

    [Fact]
    public void A_piece_lands_as_three_blocks_and_blocks_fall_into_the_gaps_below()
    {
        Playing();
        // Gems land bottom first: top 3, middle 3 and bottom 5 put 5, 3, 3 in rows 0 to 2.
        Drop("2:335");
        Assert.Equal(new[] { 5, 3, 3, -1 }, Enumerable.Range(0, 4).Select(y => Gem(2, y)));
        Assert.All(Live<block_s>(), block => Assert.True(block.blocks[block.index].renderer.enabled));

        // The new bottom 3 lands on row 3, making 3, 3, 3 in rows 1 to 3, which burst; the 1 and 2
        // above then fall to rows 1 and 2.
        Drop("2:213");
        Until(() => Gem(2, 3) == -1 && Gem(2, 1) == 1);
        Assert.Equal(new[] { 5, 1, 2, -1 }, Enumerable.Range(0, 4).Select(y => Gem(2, y)));
    }

    /// <summary>
    /// The cases are a row, a column, a rising and a falling diagonal of 5s, two columns only, a
    /// gap at column 2, and rows 0 and 1 holding 0, 0, 0 and 1, 1, 1, 1 for 3 + 4 = 7 points.
    /// </summary>
    [Theory]
    [InlineData("0:105 1:325 2:105", 3)]
    [InlineData("2:555", 3)]
    [InlineData("0:105 1:352 2:504", 3)]
    [InlineData("0:510 1:352 2:045", 3)]
    [InlineData("0:105 1:325", 0)]
    [InlineData("0:105 1:325 3:105", 0)]
    [InlineData("0:310 1:410 3:512 2:210", 7)]
    public void Three_of_a_colour_in_a_row_a_column_or_a_diagonal_burst_for_a_point_each(string pieces, int score)
    {
        Playing();
        foreach (var piece in pieces.Split(' '))
            Drop(piece);
        Until(() => Live<block_s>().Any(block => block.end == 1), 30);
        var bursting = Live<block_s>().Where(block => block.end == 1).ToList();
        Assert.Equal(score, bursting.Count);
        Assert.Equal(score, (int)typeof(start_s).GetField("for_del_step", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Start));

        var shown = bursting.Select(block => block.blocks[block.index].renderer).ToList();
        var flashed = false;
        var lowest = float.MaxValue;
        // Runs until the bursting blocks and their particles are gone, at most 200 frames, noting
        // whether a block blinked and how low the particles fell.
        for (var i = 0; i < 200 && (bursting.Any(block => block != null) || Live<part_end_s>().Any()); i++)
        {
            Player.Frame();
            flashed |= shown.Any(renderer => !renderer.enabled) && bursting.Any(block => block != null && block.end_time < 30);
            lowest = Live<part_end_s>().Select(part => part.transform.position.y).Append(lowest).Min();
        }
        Assert.Equal(score, Start.score);
        Assert.Empty(Live<part_end_s>());
        if (score > 0)
        {
            Assert.True(flashed);
            Assert.InRange(lowest, -3.2f, 0);
        }
    }

    [Fact]
    public void After_36_cleared_blocks_the_fall_interval_goes_from_60_to_56()
    {
        Playing();
        // Each 2:555 bursts its own three gems: 11 pieces give 33 points.
        for (var i = 0; i < 11; i++)
            Drop("2:555");
        Until(() => Start.score == 33);
        Assert.Equal(60, Start.interval);
        Drop("2:555");
        Until(() => Start.score == 36);
        Player.Frame();
        Assert.Equal(56, Start.interval);
    }

    [Fact]
    public void A_stack_up_to_row_14_ends_the_game_with_the_end_buttons_the_score_and_its_rank()
    {
        // Five pieces of 0, 1, 2 fill rows 0 to 14 of column 2 with no three alike in a line.
        GameOver();
        Assert.Contains("GAME OVER", printed.ToString());
        Assert.Null(GameObject.Find("gui_drawer"));
        EndButtons();
        Assert.Empty(Live<block_s>());
        foreach (var button in new[] { "submit_button", "rateme_button", "menu_button", "again_button" })
            Assert.NotNull(GameObject.Find(button + "(Clone)"));
        Assert.Equal(("IAB_MRECT", "middle", "top", true), (AdMobUnityPlugin.banner, AdMobUnityPlugin.horizontal, AdMobUnityPlugin.vertical, AdMobUnityPlugin.shown));
        // Each pair sits on either side of a rank limit: 70, 140, 400 and 600.
        foreach (var (score, rank) in new[] { (0, "BEGINNER"), (70, "BEGINNER"), (71, "STUDENT"), (140, "STUDENT"), (141, "PROFESSIONAL"), (400, "PROFESSIONAL"), (401, "SAGE"), (600, "SAGE"), (601, "GOD") })
        {
            Start.score = score;
            Player.Frame();
            Assert.Contains("score: " + score + "\n -=" + rank + "=-", Player.drawn);
        }
    }

    [Fact]
    public void Without_a_held_frame_rate_the_end_has_no_submit_button()
    {
        GameOver();
        Find<fps_s>("fps").fps_verefy = -1;
        EndButtons();
        Assert.Null(GameObject.Find("submit_button(Clone)"));
        Assert.NotNull(GameObject.Find("again_button(Clone)"));
    }

    [Fact]
    public void The_end_buttons_submit_the_score_to_its_leaderboard_open_the_rating_and_play_again()
    {
        GameOver();
        EndButtons();
        // The same limits pick the board: up to 70 goes to board 1, above 600 to board 5.
        foreach (var (score, board) in new[] { (70, 1), (71, 2), (140, 2), (141, 3), (400, 3), (401, 4), (600, 4), (601, 5) })
        {
            Start.score = score;
            Touch(240, 460);
            Assert.Equal(score, GPGSUnityPlugin.best["LEADERBOARD_ID_" + board]);
        }
        Assert.Contains("play games: leaderboard LEADERBOARD_ID_5: 601", printed.ToString());
        Touch(420, 750);
        Assert.Contains("open market://details?id=com.zalnotro.columns4", printed.ToString());
        Touch(240, 720);
        Assert.Equal(("scene1", 0), (Player.scene, Start.score));
    }

    [Fact]
    public void The_menu_buttons_in_play_and_at_the_end_go_back_to_the_menu()
    {
        Playing();
        Touch(60, 50);
        Assert.Equal("scene_menu", Player.scene);
        GameOver();
        EndButtons();
        Touch(60, 750);
        Assert.Equal("scene_menu", Player.scene);
    }
}
