/*
 * Runs the block board: after a loading screen and a tap to continue, each Update can scan the
 * 6×18 all_blocks grid for runs of three or more blocks with equal index, spawn a triple block
 * once the board is idle, step the difficulty interval, and on game end sweep the board and spawn
 * end buttons. Update and OnGUI share time, which OnGUI sets to 1000 to start play, and
 * one_button_create, which Update sets to show the final rank. The fields i and i2 are both the
 * scan's loop counters and the end sweep's cursor.
 */
using UnityEngine;
[System.Serializable]
public class start_s : MonoBehaviour
{
	public GameObject triple_block;
	public int i;
	public int i2;
	public int[,] grid;
	private block_s my_block_s;
	/// <summary>
	/// Indexed [column 0–5, row 0–17]; null is an empty cell. The scans read rows 0–16 only.
	/// </summary>
	public GameObject[,] all_blocks;
	private int k;
	private int count;
	private int curr_index;
	/// <summary>
	/// Holds the cells of the run being collected on the current line; a line has at most 6 cells.
	/// </summary>
	private GameObject[] count_arr;
	/// <summary>
	/// Collects the cells of every completed run across all four passes, so a cell on two runs
	/// appears twice; for_del_step is the fill count.
	/// </summary>
	private GameObject[] for_del;
	private int for_del_step;
	private int arr_step;
	private int end_arr;
	private int x;
	private int y;
	private block_s block_s;
	/// <summary>
	/// Set to 1 by an idle check; the next Update runs the match scan once and clears it.
	/// </summary>
	public int verefy;
	public int create_rel;
	/// <summary>
	/// Counts idle checks in a row; a block spawns on the second.
	/// </summary>
	public int create;
	public GameObject block;
	public int gameplay;
	public int interval;
	public int score;
	public int speed_up;
	private GameObject my_camera;
	public GameObject test;
	private gui_s gui_s;
	/// <summary>
	/// When 1, Update turns the camera and sweeps the board marking game_end.
	/// </summary>
	public int end_ef;
	public GUIStyle current_font;
	public GUIStyle current_font2;
	public GameObject submit_button;
	public GameObject rateme_button;
	public GameObject menu_button;
	public GameObject again_button;
	private int one_button_create;
	public AudioClip mus1;
	public AudioClip mus2;
	public AudioClip mus3;
	public GameObject sound_exp;
	/// <summary>
	/// 0 means no sound pending; once set to 1 it counts up each Update and plays the explosion at
	/// 15.
	/// </summary>
	private int exp_sound_step;
	public int music;
	public Texture2D loading_text;
	public Texture2D loading_continue;
	public Texture2D loading_back;
	/// <summary>
	/// Phase counter: 0 to 199 shows loading, 200 shows the continue prompt, 1000 means play.
	/// </summary>
	private int time;
	/// <summary>
	/// alpha, up and down animate the pulsing continue prompt.
	/// </summary>
	private float alpha;
	private float up;
	private float down;
	private int one_loaded;
	public Texture2D score_border;
	public GUIStyle score_font;
	public GUIStyle score_font2;
	private float border_x;
	private float border_y;
	private float border_width;
	private float border_height;
	private float score_font1_x;
	private float score_font1_y;
	private float score_font1_width;
	private float score_font1_height;
	private float score_font2_x;
	private float score_font2_y;
	private float score_font2_width;
	private float score_font2_height;
	public start_s()
	{
		// Six columns by eighteen rows, matching all_blocks.
		grid = new int[6, 18];
		all_blocks = new GameObject[6, 18];
		count_arr = new GameObject[15];
		for_del = new GameObject[300];
		gameplay = 1;
		interval = 60;
	}
	public virtual void Start()
	{
		gui_s = (gui_s)GameObject.Find("gui_drawer").GetComponent("gui_s");
		my_camera = GameObject.Find("camera");
		// A value of 1 enables the music and the explosion sound.
		music = (int)UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("music"));
		// The score box takes the top-right 30% of the width and 13% of the height; the second
		// label rect sits 0.5% further left and is slightly smaller, e.g. at 1000 wide the box
		// starts at 700 and the second label at 695.
		border_x = Screen.width * 0.7f;
		border_y = 0;
		border_width = Screen.width * 0.3f;
		border_height = Screen.height * 0.13f;
		score_font1_x = Screen.width * 0.7f;
		score_font1_y = 0;
		score_font1_width = Screen.width * 0.3f;
		score_font1_height = Screen.height * 0.13f;
		score_font2_x = Screen.width * 0.695f;
		score_font2_y = 0;
		score_font2_width = Screen.width * 0.29f;
		score_font2_height = Screen.height * 0.128f;
	}
	public virtual void Update()
	{
		// 200 Updates at 30 fps is about 6.7 seconds; only OnGUI's jump to 1000 lets the block
		// below run.
		if (time < 200)
			time++;
		if (time == 1000)
		{
			if (verefy == 1)
			{
				verefy = 0;
				for_del_step = 0;
				// Pass 1: diagonals where x + y = i, walked with x rising and y falling; i runs
				// from 15 down to 2 so every line has at least 3 cells.
				for (i = 15; i > 1; )
				{
					count = 0;
					end_arr = 0;
					arr_step = 0;
					for (k = 0; k < count_arr.Length; k++)
						count_arr[k] = null;
					for (i2 = 0; i2 < 6; i2++)
					{
						if (i - i2 >= 0)
						{
							x = i2;
							y = i - i2;
							if (all_blocks[x, y] != null)
							{
								block_s = (block_s)all_blocks[x, y].GetComponent("block_s");
								if (i2 == 0)
									curr_index = block_s.index;
								if (curr_index != block_s.index)
								{
									curr_index = block_s.index;
									if (count < 3)
									{
										// With fewer than 3 collected, stepping i2 back rereads
										// this cell as the start of a new run, now matching
										// curr_index. E.g. indexes A,B,B,B: B mismatches with
										// count 1, resets, is reread, and B,B,B are collected.
										i2--;
										count = 0;
										for (k = 0; k < 10; k++)
										{
											arr_step = 0;
											count_arr[k] = null;
										}
									}
									else
									{
										// With 3 or more collected, collection stops, so only the
										// first qualifying run on a line is kept; e.g. 2,2,2,3,3,3
										// keeps the first three.
										end_arr = 1;
									}
								}
								else
								{
									if (end_arr == 0)
									{
										count++;
										count_arr[arr_step] = all_blocks[x, y];
										arr_step++;
									}
								}
							}
							else
							{
								// An empty cell breaks the run the same way a different index
								// does.
								if (count < 3)
								{
									count = 0;
									for (k = 0; k < 10; k++)
									{
										arr_step = 0;
										count_arr[k] = null;
									}
								}
								else
								{
									end_arr = 1;
								}
							}
						}
					}
					// The run is copied to for_del only if it reached 3.
					for (k = 0; k < count_arr.Length; k++)
					{
						if (count_arr[k] != null && count >= 3)
						{
							block_s = (block_s)count_arr[k].GetComponent("block_s");
							for_del[for_del_step] = count_arr[k];
							for_del_step++;
						}
					}
					// i is stepped here because the loop header has no step.
					i--;
				}
				// Pass 2: the other diagonal, walked from x = 5 down to 0 with y = i − (5 − x), so
				// y falls as x falls.
				for (i = 16; i > 1; )
				{
					count = 0;
					end_arr = 0;
					arr_step = 0;
					for (k = 0; k < count_arr.Length; k++)
						count_arr[k] = null;
					for (i2 = 5; i2 > -1; i2--)
					{
						if (i > 0)
						{
							x = i2;
							y = i - (5 - i2);
							// The clamp keeps the array index legal; the second test below still
							// treats those cells as empty.
							if (y < 0)
								y = 0;
							if (all_blocks[x, y] != null && i - (5 - i2) > -1)
							{
								block_s = (block_s)all_blocks[x, y].GetComponent("block_s");
								if (i2 == 5)
									curr_index = block_s.index;
								if (curr_index != block_s.index)
								{
									curr_index = block_s.index;
									if (count < 3)
									{
										// Stepping i2 up rereads the cell because this pass counts
										// i2 downward.
										i2++;
										count = 0;
										for (k = 0; k < 10; k++)
										{
											arr_step = 0;
											count_arr[k] = null;
										}
									}
									else
									{
										end_arr = 1;
									}
								}
								else
								{
									if (end_arr == 0)
									{
										count++;
										count_arr[arr_step] = all_blocks[x, y];
										arr_step++;
									}
								}
							}
							else
							{
								if (count < 3)
								{
									count = 0;
									for (k = 0; k < 10; k++)
									{
										arr_step = 0;
										count_arr[k] = null;
									}
								}
								else
								{
									end_arr = 1;
								}
							}
						}
					}
					for (k = 0; k < count_arr.Length; k++)
					{
						if (count_arr[k] != null && count >= 3)
						{
							block_s = (block_s)count_arr[k].GetComponent("block_s");
							for_del[for_del_step] = count_arr[k];
							for_del_step++;
						}
					}
					i--;
				}
				// Pass 3: rows 16 down to 0, read from column 0 to 5.
				for (i = 16; i > -1; )
				{
					count = 0;
					end_arr = 0;
					arr_step = 0;
					for (k = 0; k < count_arr.Length; k++)
						count_arr[k] = null;
					for (i2 = 0; i2 < 6; i2++)
					{
						x = i2;
						y = i;
						if (y < 0)
							y = 0;
						if (all_blocks[x, y] != null)
						{
							block_s = (block_s)all_blocks[x, y].GetComponent("block_s");
							if (i2 == 0)
								curr_index = block_s.index;
							if (curr_index != block_s.index)
							{
								curr_index = block_s.index;
								if (count < 3)
								{
									i2--;
									count = 0;
									for (k = 0; k < 10; k++)
									{
										arr_step = 0;
										count_arr[k] = null;
									}
								}
								else
								{
									end_arr = 1;
								}
							}
							else
							{
								if (end_arr == 0)
								{
									count++;
									count_arr[arr_step] = all_blocks[x, y];
									arr_step++;
								}
							}
						}
						else
						{
							if (count < 3)
							{
								count = 0;
								for (k = 0; k < 10; k++)
								{
									arr_step = 0;
									count_arr[k] = null;
								}
							}
							else
							{
								end_arr = 1;
							}
						}
					}
					for (k = 0; k < count_arr.Length; k++)
					{
						if (count_arr[k] != null && count >= 3)
						{
							block_s = (block_s)count_arr[k].GetComponent("block_s");
							for_del[for_del_step] = count_arr[k];
							for_del_step++;
						}
					}
					i--;
				}
				// Pass 4: columns 0 to 5, read from row 0 to 15.
				for (i = 0; i < 6; i++)
				{
					count = 0;
					end_arr = 0;
					arr_step = 0;
					for (k = 0; k < count_arr.Length; k++)
						count_arr[k] = null;
					for (i2 = 0; i2 < 16; i2++)
					{
						x = i;
						y = i2;
						if (y < 0)
							y = 0;
						if (all_blocks[x, y] != null)
						{
							block_s = (block_s)all_blocks[x, y].GetComponent("block_s");
							if (i2 == 0)
								curr_index = block_s.index;
							if (curr_index != block_s.index)
							{
								curr_index = block_s.index;
								if (count < 3)
								{
									i2--;
									count = 0;
									for (k = 0; k < 10; k++)
									{
										arr_step = 0;
										count_arr[k] = null;
									}
								}
								else
								{
									end_arr = 1;
								}
							}
							else
							{
								if (end_arr == 0)
								{
									count++;
									count_arr[arr_step] = all_blocks[x, y];
									arr_step++;
								}
							}
						}
						else
						{
							if (count < 3)
							{
								count = 0;
								for (k = 0; k < 10; k++)
								{
									arr_step = 0;
									count_arr[k] = null;
								}
							}
							else
							{
								end_arr = 1;
							}
						}
					}
					for (k = 0; k < count_arr.Length; k++)
					{
						if (count_arr[k] != null && count >= 3)
						{
							block_s = (block_s)count_arr[k].GetComponent("block_s");
							for_del[for_del_step] = count_arr[k];
							for_del_step++;
						}
					}
				}
				// Any completed run adds at least 3 cells, which arms the delayed explosion sound.
				if (for_del_step >= 3)
					exp_sound_step = 1;
				// A cell collected twice is just assigned end = 1 twice.
				for (i = 0; i < for_del_step; i++)
				{
					block_s = (block_s)for_del[i].GetComponent("block_s");
					block_s.end = 1;
				}
			}
			if (gameplay == 1)
			{
				// The idle check runs on every sixth Update, when create_rel passes 5.
				create_rel++;
				if (create_rel > 5)
				{
					create_rel = 0;
					GameObject[] all_el;
					all_el = GameObject.FindGameObjectsWithTag("all_blocks");
					int any_active;
					any_active = 0;
					for (i = 0; i < all_el.Length; i++)
					{
						block_s = (block_s)all_el[i].GetComponent("block_s");
						if (block_s.no_active == 0)
							any_active = 1;
					}
					// Idle means no tagged block has no_active == 0 and no triple block clone
					// exists. Because create must reach 2, a spawn needs two idle checks in a row,
					// six Updates apart, with one scan between them; any active block resets
					// create.
					if (any_active == 0 && GameObject.Find("triple_block(Clone)") == null)
					{
						verefy = 1;
						create++;
						if (create == 2)
						{
							create = 0;
							Vector3 temp;
							triple_block_s insta;
							insta = (triple_block_s)((GameObject)Object.Instantiate(triple_block, new Vector3(1.6f, 11.2f, 0), Quaternion.Euler(0, 0, 0))).GetComponent("triple_block_s");
							// Ceil(value × 3) − 1 maps Random.value to 0..2; e.g. 0.5 gives
							// ceil(1.5) = 2, so index 1.
							insta.index = (int)(Mathf.Ceil(Random.value * 3) - 1);
							temp = insta.transform.position;
							// round keeps one decimal, so the spawn x of 1.6 stays 1.6.
							temp.x = round(insta.transform.position.x);
							insta.transform.position = temp;
						}
					}
					else
					{
						create = 0;
					}
				}
			}
			// Above 8, each time speed_up passes 35 the interval falls by 4: 60, 56, … 8. From 8
			// on, each time speed_up passes 60 it falls by 1, down to 2. speed_up restarts from 0
			// after each step.
			if (interval > 8)
			{
				if (speed_up > 35)
				{
					speed_up = 0;
					if (interval > 8)
						interval -= 4;
				}
			}
			else
			{
				if (speed_up > 60)
				{
					speed_up = 0;
					if (interval > 2)
						interval--;
				}
			}
			if (end_ef == 1)
			{
				// Each Update closes 5% of the remaining angle toward a 2.5° turn about Y.
				my_camera.transform.rotation = Quaternion.Slerp(my_camera.transform.rotation, Quaternion.Euler(0, 2.5f, 0), 0.05f);
				// One cell per Update, row by row, with i as column and i2 as row, until i2
				// reaches 16. Both fields start from whatever the last scan or loop left in them.
				if (i2 < 16)
				{
					i++;
					if (i > 5)
					{
						i = 0;
						if (i2 < 16)
							i2++;
					}
					if (all_blocks[i, i2] != null)
					{
						block_s = (block_s)all_blocks[i, i2].GetComponent("block_s");
						block_s.game_end = 1;
					}
				}
				else
				{
					// Runs once: spawns the end buttons at this object's transform and shows an
					// ad; submit appears only while fps_verefy is positive. one_button_create also
					// switches OnGUI to the final score.
					if (one_button_create == 0)
					{
						one_button_create = 1;
						fps_s fps;
						fps = (fps_s)GameObject.Find("fps").GetComponent("fps_s");
						if (fps.fps_verefy > 0)
							Object.Instantiate(submit_button, transform.position, transform.rotation);
						Object.Instantiate(rateme_button, transform.position, transform.rotation);
						Object.Instantiate(menu_button, transform.position, transform.rotation);
						Object.Instantiate(again_button, transform.position, transform.rotation);
						AdMobUnityPlugin.SetBanner("IAB_MRECT");
						AdMobUnityPlugin.SetPosition("middle", "top");
						AdMobUnityPlugin.ShowAds();
					}
				}
			}
			if (exp_sound_step > 0)
			{
				exp_sound_step++;
				// The sound plays 14 Updates after arming, only when music is 1, and its object is
				// destroyed after 0.4 s.
				if (exp_sound_step == 15 && music == 1)
					Object.Destroy(Object.Instantiate(sound_exp, transform.position, transform.rotation), 0.4f);
			}
		}
	}
	/// <summary>
	/// Rounds to one decimal by formatting with "#.#" and parsing back, e.g. 1.66 gives "1.7" and
	/// 1.7; anything below 0.1, negatives included, gives 0.
	/// </summary>
	public virtual float round( float num )
	{
		float finish_num;
		if (num < 0.1f)
			finish_num = 0;
		else
			finish_num = UnityScript.Lang.UnityBuiltins.parseFloat(num.ToString("#.#"));
		return finish_num;
	}
	public virtual void OnGUI()
	{
		if (one_button_create == 1)
		{
			string result;
			result = string.Empty;
			// Rank bands: up to 70 BEGINNER, 71–140 STUDENT, 141–400 PROFESSIONAL, 401–600 SAGE,
			// above 600 GOD; e.g. 150 gives PROFESSIONAL.
			if (score <= 70)
				result = "BEGINNER";
			if (score > 70 && score <= 140)
				result = "STUDENT";
			if (score > 140 && score <= 400)
				result = "PROFESSIONAL";
			if (score > 400 && score <= 600)
				result = "SAGE";
			if (score > 600)
				result = "GOD";
			// The same text is drawn twice in one rect, current_font2 first and current_font over
			// it.
			GUI.Label(new Rect(0, Screen.height * 0.5f, Screen.width, Screen.height * 0.5f), "score: " + score + "\n -=" + result + "=-", current_font2);
			GUI.Label(new Rect(0, Screen.height * 0.5f, Screen.width, Screen.height * 0.5f), "score: " + score + "\n -=" + result + "=-", current_font);
		}
		GUI.depth = -10;
		// Before play starts, this shows the loading screen and then the continue prompt; during
		// play it shows the score box.
		if (time != 1000)
		{
			if (time < 200)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loading_back);
				GUI.DrawTexture(new Rect(Screen.width * 0.18f, Screen.height * 0.76f, Screen.width * 0.7f, Screen.height * 0.07f), loading_text);
			}
			if (time == 200)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loading_back);
				GUI.color = new Color(1, 1, 1, alpha);
				GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.78f, Screen.width * 0.8f, Screen.height * 0.05f), loading_continue);
				GUI.color = new Color(1, 1, 1, 1);
				// Each call adds a growing down to alpha and takes away up; once alpha passes 1,
				// up grows by 0.02 per call until alpha reaches 0, then both reset and the fade
				// starts again. OnGUI runs for several events per frame, so the rate follows event
				// count.
				down += 0.006f;
				alpha += down;
				alpha -= up;
				if (alpha > 1)
					up += 0.02f;
				if (alpha <= 0)
				{
					down = 0;
					up = 0;
				}
				// Starts music once on the continue screen, choosing mus1, mus2 or mus3 by
				// Ceil(Random.value × 3).
				if (one_loaded == 0)
				{
					one_loaded = 1;
					if (UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("music")) == 1)
					{
						int index;
						index = (int)Mathf.Ceil(Random.value * 3);
						if (index == 1)
							audio.clip = mus1;
						if (index == 2)
							audio.clip = mus2;
						if (index == 3)
							audio.clip = mus3;
						audio.Play();
					}
				}
				// A click or tap sets time to 1000, which starts the game logic in Update and
				// switches this method to the score display.
				if (Input.GetMouseButtonDown(0))
				{
					time = 1000;
					AdMobUnityPlugin.HideAds();
				}
			}
		}
		else
		{
			// The score is drawn twice, the second rect slightly offset, over the border texture.
			GUI.DrawTexture(new Rect(border_x, border_y, border_width, border_height), score_border);
			GUI.Label(new Rect(score_font1_x, score_font1_y, score_font1_width, score_font1_height), score.ToString(), score_font);
			GUI.Label(new Rect(score_font2_x, score_font2_y, score_font2_width, score_font2_height), score.ToString(), score_font2);
		}
	}
	public virtual void Main()
	{
	}
}
