// The game's two scenes, built in code from the game's own classes as the Unity editor would lay them out,
// with blank placeholder textures and audio clips named after the fields they fill.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        // Binds each scene name to the method that builds it; scene_menu is the name Program boots
        // into.
        Player.Register("scene_menu", Menu);
        Player.Register("scene1", Game);
    }

    static void Menu()
    {
        Add<back_image_s>(new GameObject("back_image"));
        var scroll = new GameObject("scroll");
        // The renderer and its material are attached before scroll_s, so they are already on the
        // object when the script is added.
        scroll.AddComponent<Renderer>().material = new Material();
        Add<scroll_s>(scroll);
        Add<button_play_s>(new GameObject("button_play"));
        var music = new GameObject("button_music");
        // The music button's AudioSource shares its object with button_music_s.
        music.AddComponent<AudioSource>();
        Add<button_music_s>(music);
        Add<music_by_s>(new GameObject("music_by"));
        Add<set_fps_s>(new GameObject("set_fps"));
    }

    static void Game()
    {
        // The block prefab is built first because Triple hands it to the falling piece, and
        // start_s gets the same object.
        var block = Block();
        new GameObject("camera");
        var start = new GameObject("start");
        start.AddComponent<AudioSource>();
        var start_s = Add<start_s>(start);
        start_s.triple_block = Triple(block);
        start_s.block = block;
        start_s.sound_exp = Player.Prefab("sound_exp");
        start_s.submit_button = Button<submit_button_s>("submit_button");
        start_s.rateme_button = Button<rateme_button_s>("rateme_button");
        start_s.menu_button = Button<menu_button_s>("menu_button");
        start_s.again_button = Button<again_button_s>("again_button");
        // All five GUI scripts share this one object.
        var gui_drawer = new GameObject("gui_drawer");
        Add<gui_s>(gui_drawer);
        Add<left_button_s>(gui_drawer);
        Add<right_button_s>(gui_drawer);
        Add<fall_button_s>(gui_drawer);
        Add<rotate_button_s>(gui_drawer);
        Add<fps_s>(new GameObject("fps"));
        Add<menu_button2_s>(new GameObject("menu_button2"));
        Add<touch_button_script>(new GameObject("touch_button"));
    }

    // The falling piece: gems block1 (top) to block3 (bottom) and its particle effect.
    static GameObject Triple(GameObject block)
    {
        // Children sit at heights 1.6, 0.8 and 0, spacing the three gems 0.8 apart, with block1 on
        // top; the effect object sits at the bottom with the lowest gem.
        var triple = Player.Prefab("triple_block");
        var triple_s = Add<triple_block_s>(triple);
        triple_s.block = block;
        triple_s.block1 = Child(triple, "block1", 1.6f);
        triple_s.block2 = Child(triple, "block2", 0.8f);
        triple_s.block3 = Child(triple, "block3", 0);
        triple_s.my_ef = Child(triple, "my_ef", 0);
        triple_s.my_ef.AddComponent<ParticleEmitter>();
        triple_s.my_ef.AddComponent<ParticleAnimator>();
        // Fills slots 0 to 5 of parts with prefabs named part0 to part5.
        for (var i = 0; i < 6; i++)
            triple_s.parts[i] = Player.Prefab("part" + i);
        triple_s.my_ef_end = Player.Prefab("my_ef_end");
        triple_s.sound_move = Player.Prefab("sound_move");
        triple_s.sound_end_move = Player.Prefab("sound_end_move");
        triple_s.sound_change = Player.Prefab("sound_change");
        return triple;
    }

    // A landed gem: one hidden renderer a colour, its debris and its burst.
    static GameObject Block()
    {
        var block = Player.Prefab("block");
        // The tag is set on the prefab before it is copied into landed gems.
        block.tag = "all_blocks";
        var block_s = Add<block_s>(block);
        // Builds one entry per colour index 0 to 5: a gem child whose renderer starts disabled, a
        // debris prefab carrying part_end_s, and a burst prefab.
        for (var i = 0; i < 6; i++)
        {
            block_s.blocks[i] = Child(block, "gem" + i, 0);
            block_s.blocks[i].AddComponent<Renderer>().enabled = false;
            block_s.blocks_end[i] = Player.Prefab("debris" + i);
            block_s.blocks_end[i].AddComponent<part_end_s>();
            block_s.blocks_ef[i] = Player.Prefab("burst" + i);
        }
        return block;
    }

    static GameObject Button<T>(string name) where T : MonoBehaviour, new()
    {
        // The button prefab carries its script, with placeholders filled by Add.
        var button = Player.Prefab(name);
        Add<T>(button);
        return button;
    }

    static GameObject Child(GameObject parent, string name, float y)
    {
        var child = Player.Prefab(name);
        // The child's position is set before it is parented to the piece.
        child.transform.position = new Vector3(0, y, 0);
        child.transform.parent = parent.transform;
        return child;
    }

    // Adds the script and fills its texture, clip and font fields with placeholders.
    static T Add<T>(GameObject owner) where T : MonoBehaviour, new()
    {
        // Walks the script type's public fields and fills only Texture2D, Texture2D[], AudioClip
        // and GUIStyle ones, overwriting any value they held. A texture on gui_s field f is named
        // "gui_s.f", an array gets six named "gui_s.f0" to "gui_s.f5", and a clip is named by the
        // field name alone.
        var script = owner.AddComponent<T>();
        foreach (var field in typeof(T).GetFields())
        {
            var name = typeof(T).Name + "." + field.Name;
            if (field.FieldType == typeof(Texture2D))
                field.SetValue(script, new Texture2D { name = name });
            if (field.FieldType == typeof(Texture2D[]))
                field.SetValue(script, Enumerable.Range(0, 6).Select(i => new Texture2D { name = name + i }).ToArray());
            if (field.FieldType == typeof(AudioClip))
                field.SetValue(script, new AudioClip { name = field.Name });
            if (field.FieldType == typeof(GUIStyle))
                field.SetValue(script, new GUIStyle());
        }
        return script;
    }
}
