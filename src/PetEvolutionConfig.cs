using UnityEngine;

/// <summary>
/// One evolution level of a pet group: the bases and factors of its stats and its flowing-light look.
/// </summary>
public class PetEvolutionConfig
{
    public int group_id;
    public int petid_start;
    public int petid_end;
    public int evoluation_level;
    public int quality;
    public float hp_base;
    public float damage_base;
    public float skill_damage_base;
    public float damage_reduction_rate_base;
    public float hit_base;
    public float dodge_base;
    public float crit_rate_base;
    public float crit_power_base;
    public float hp_factor;
    public float damage_factor;
    public float skill_damage_factor;
    public float damage_reduction_rate_factor;
    public float hit_factor;
    public float dodge_factor;
    public float crit_rate_factor;
    public float crit_power_factor;
    public string FlowTexture;
    public Vector4 FlowColor;
    public Vector4 BaseColor;
    public Vector4 RimColor;
    public Vector4 Param;
}
