// Plays the Unity player's part: builds the scenes, loads scene_menu and runs frames on the commands read from standard input.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Registers the scene builders and boots into scene_menu with the current tick count, then
    /// runs one command per input line until a frame sets Player.quit or standard input ends.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        Player.Boot("scene_menu", Environment.TickCount);
        string line;
        while (!Player.quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Reads the number at position at and falls back to 1 when it is missing or not an
            // integer, so "wait" and "wait x" run one frame and "wait 30" runs thirty; a negative
            // number runs no frames.
            int Count(int at) => words.Length > at && int.TryParse(words[at], out var n) ? n : 1;
            switch (words.FirstOrDefault())
            {
                // A blank or all-space line splits into no words, so FirstOrDefault gives null and
                // the line is ignored.
                case null:
                    break;
                case "wait":
                    Frames(Count(1));
                    break;
                // The key goes down on one frame and up on the next, so scripts can see both the
                // press and the release.
                case "key" when words.Length == 2:
                    Player.KeyDown(words[1]);
                    Frames(1);
                    Player.KeyUp(words[1]);
                    Frames(1);
                    break;
                // The key stays down across later commands until a matching release.
                case "hold" when words.Length == 2:
                    Player.KeyDown(words[1]);
                    Frames(1);
                    break;
                case "release" when words.Length == 2:
                    Player.KeyUp(words[1]);
                    Frames(1);
                    break;
                case "click":
                    Player.Click();
                    Frames(1);
                    break;
                // Non-numeric coordinates fail this guard and fall through to the usage text; the
                // repeat count comes from the fourth word.
                case "touch" when words.Length >= 3 && float.TryParse(words[1], out var x) && float.TryParse(words[2], out var y):
                    var count = Count(3);
                    for (var i = 0; i < count && !Player.quit; i++)
                    {
                        // The first frame is Began, the last is Ended and any between are
                        // Stationary: a count of 3 gives Began, Stationary, Ended, but a count of
                        // 1 sends only Began because the first test wins.
                        Player.Touch(x, y, i == 0 ? TouchPhase.Began : i == count - 1 ? TouchPhase.Ended : TouchPhase.Stationary);
                        Player.Frame();
                    }
                    break;
                case "show":
                    Show();
                    break;
                // Unknown commands and known ones with the wrong number of words print the usage
                // line.
                default:
                    Console.WriteLine("commands: wait [N], key K, hold K, release K, click, touch X Y [N], show");
                    break;
            }
        }
    }

    static void Frames(int count)
    {
        // Stops early once a frame sets Player.quit, so frames requested after quitting are
        // skipped.
        for (var i = 0; i < count && !Player.quit; i++)
            Player.Frame();
    }

    static void Show()
    {
        Console.WriteLine("scene: " + Player.scene);
        var start = GameObject.Find("start")?.GetComponent<start_s>();
        if (start != null)
        {
            // Indexed [column, row] over 6 columns and 17 rows, with '.' for empty cells.
            var board = new char[6, 17];
            for (var x = 0; x < 6; x++)
                for (var y = 0; y < 17; y++)
                    board[x, y] = start.all_blocks[x, y] != null ? Gem(start.all_blocks[x, y].GetComponent<block_s>().index) : '.';
            var piece = GameObject.Find("triple_block(Clone)")?.GetComponent<triple_block_s>();
            if (piece != null)
            {
                // The piece's position is truncated to whole cells, and its gems overwrite the
                // board upward: block3 at py, then block2, then block1 at py + 2, matching block1
                // being the topmost child.
                int px = (int)piece.pos_x(), py = (int)piece.pos_y();
                board[px, py] = Gem(piece.block3_index);
                board[px, py + 1] = Gem(piece.block2_index);
                board[px, py + 2] = Gem(piece.block1_index);
            }
            // Prints row 16 first so the top of the board appears at the top of the output.
            for (var y = 16; y >= 0; y--)
                Console.WriteLine(string.Concat(Enumerable.Range(0, 6).Select(x => board[x, y])));
            Console.WriteLine("score: " + start.score);
        }
        // Newlines inside drawn text are escaped so each drawn string stays on this one output
        // line.
        Console.WriteLine("drawn: " + string.Join(" | ", Player.drawn.Select(d => d.Replace("\n", "\\n"))));
        // Lists the clip names of live objects whose AudioSource is playing; Scenes names those
        // clips after the fields they fill.
        var music = Player.live.Select(o => o.GetComponent<AudioSource>()).Where(a => a != null && a.isPlaying).Select(a => a.clip.name);
        Console.WriteLine("music: " + (music.Any() ? string.Join(", ", music) : "none"));
        Console.WriteLine("ads: " + (AdMobUnityPlugin.shown ? AdMobUnityPlugin.banner + " at " + AdMobUnityPlugin.horizontal + " " + AdMobUnityPlugin.vertical : "none"));
    }

    /// <summary>
    /// Maps gem index 0 to '0' and 5 to '5' by offsetting from the character '0'.
    /// </summary>
    static char Gem(int index) => (char)('0' + index);
}
