/*
 * Asset describing a character look: which model and hair style to use, plus the skin, wear and
 * hair textures.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SkinInfo", menuName = "CustomScriptables/SkinInfo", order = 4)]
public class SkinInfo : ScriptableObject {

	public enum Models {Negro_Plugin,Normal_Adri,Fuerte_Adri}
	/// <summary>
	/// The first value is set to -1, so the remaining hair styles count up from 0.
	/// </summary>
	public enum HairStyles {Ninguno=-1,Corto, El_peinaillo_de_la_Mili, ElRubiusOMG, Paul_Tekken, Cresta, Guille_Street_Fighter, MA}

	[Header("Meshes")]
	public Models model;

	public HairStyles hairStyle;

	[Header("Textures")]
	public Texture skin;
	public Texture wear;
	public Texture hair;
}
