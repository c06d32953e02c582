/*
 * Asset holding per-brick lookup tables; each Select index picks one entry from its matching
 * array, and Brick reads those entries at Start.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BrickType", menuName = "ScriptableObjects/Brick Types", order = 1)]
public class BrickTypes : ScriptableObject
{
    public Sprite[] sprites = new Sprite[4];
    public Stages[] stage = new Stages[0];

    public string[] brickType = { "soft", "medium", "hard", "reinforced" };
    /// <summary>
    /// Three entries, so toughSelect must stay within 0 to 2.
    /// </summary>
    public int[] toughness = { 3, 2, 1 };
    
    public float[] dropChance = { 33.33f, 25f, 17.5f, 12.5f, 3.141f};

    public int spriteSelect;
    public int typeSelect;
    public int toughSelect;
    public int dropSelect;
    public int stageSelect;
    
}
