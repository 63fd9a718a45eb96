/*
 * Holds string constants for file extensions and for folder prefixes of assets under Assets/DS.
 * Because they are const, their values are compiled into every caller, so changing one requires
 * rebuilding the code that uses it.
 */
using UnityEngine;
using System;

public class ResRule
{

	public const string MANIFEST = ".manifest";
	public const string PREFAB = ".prefab";
	public const string XML = ".xml";
	public const string PNG = ".png";
	public const string MP3 = ".mp3";
	public const string ZIP = ".zip";

	public const string TXT = ".txt";
	public const string AB = ".ab";
    

	public const string MULTI = "Multi/";
	public const string SINGLE = "Single/";

	public const string DS = "Assets/DS/";

	public const string PREFAB_PATH = "Prefabs/";
	public const string MAP_CONFIG_PATH = "Prefabs/MapConfig/";
	public const string CONFIG_PATH = "Prefabs/Config/";
	public const string PLOT_CONFIG_PATH = "Prefabs/PlotConfig/";

	public const string CARD_PATH = "Prefabs/Cards/Prefab/";
	public const string FX_PATH = "Prefabs/FX/Prefab/";
	public const string UI_PATH = "Prefabs/UIPrefab/";
	public const string TEXTURE_PATH = "Prefabs/Textures/Prefab/";
	public const string ICON_PATH = "Prefabs/Icons/Prefab/";
	public const string MAP_PREFAB_PATH = "Prefabs/MapPrefab/Prefab/";
	public const string WEATHER_FX_PATH = "Prefabs/WeatherFx/";
	public const string SOUND_PATH = "Prefabs/Sounds/";
}
