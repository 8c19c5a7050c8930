using UnityEngine;

[System.Serializable]
public struct LoggedSound {
    public string Name;
    public AudioClip Clip;
}

[System.Serializable]
public struct HitBoxMaker {
    public float startup;
    public Vector3 spawnPoint;
    public float rotation;
    public float scale;
    public float damage;
    public float activeTime;
    public int bounces;
    public int chargeBonus;
    public float chargeScaleBonus;
}

// Holds data about the particles created to create a burst
[System.Serializable]
public struct ParticleBurstSettings {
    public Color color; // Color of the particles created, recommend making this a subtype of the same color
    public float lifetime; // How long they live at creation, recommend low values leads to sharper motion
    public float speed; // How speedy each particle is, recommend quite high for burst-like motion
    public float scale; // How big each particle is, recommend small to make this not look ugly
    /// <summary>
    /// Copied into both min and max burst counts.
    /// </summary>
    public short count; // How many particles are created, recommend rather moderately sized
    /// <summary>
    /// True parents the burst at the prefab's local position; false places it at the parent's x and
    /// y with the prefab's z.
    /// </summary>
    public bool isChild; // Is it a child (child-like value)? Recommend true
    /// <summary>
    /// When true, color is ignored and the parent's SpriteRenderer color is used.
    /// </summary>
    public bool useParentColor; // False if the created particles do not take color from parent. Recommend true
};
