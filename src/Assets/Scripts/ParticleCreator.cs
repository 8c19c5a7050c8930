using UnityEngine;

/// <summary>
/// Awake stores the inspector prefab in a static, so the creator that awakens last decides the
/// prefab for every call.
/// </summary>
public class ParticleCreator : MonoBehaviour {

    // Settings of the particles to create
    public GameObject particleBurst;

    // Current burst to create
    public static GameObject particleBurst_Prefab;

    // Use this for initialization
    private void Awake() {
        particleBurst_Prefab = particleBurst;

    }

    // Simplified way to create a burst
    public static void CreateBurst(ParticleBurstSettings settings, GameObject parent) {
        // Return if there is not a loaded prefab
        if (!particleBurst_Prefab) {
            return;
        }

        // Load up the location and color
        if (parent && settings.useParentColor) {
            // Settings are written onto the prefab itself before Instantiate so the clone copies
            // them; each call overwrites all of them. This branch needs a SpriteRenderer on
            // parent.
            particleBurst_Prefab.GetComponent<ParticleSystem>().startColor = parent.GetComponent<SpriteRenderer>().color;
        }
        else {
            particleBurst_Prefab.GetComponent<ParticleSystem>().startColor = settings.color;
        }

        // Load up the rest of the important variables
        particleBurst_Prefab.GetComponent<ParticleSystem>().startLifetime = settings.lifetime;
        particleBurst_Prefab.GetComponent<ParticleSystem>().startSpeed = settings.speed;
        particleBurst_Prefab.GetComponent<ParticleSystem>().startSize = settings.scale;

        // Prep the Burst the prefab will use
        ParticleSystem.Burst tempBurst = new ParticleSystem.Burst();
        tempBurst.maxCount = settings.count;
        // Equal min and max gives exactly count particles per burst.
        tempBurst.minCount = settings.count;

        // Create the list of the one Burst and set it
        ParticleSystem.Burst[] tempBurstList = new ParticleSystem.Burst[] { tempBurst };
        particleBurst_Prefab.GetComponent<ParticleSystem>().emission.SetBursts(tempBurstList);

        // Create the particles
        GameObject createdBurst = Instantiate(particleBurst_Prefab);
        // Both branches use parent, so it must be set here.
        if (settings.isChild) {
            createdBurst.transform.SetParent(parent.transform);
        }
        else {
            // Keeps the prefab's own z for draw depth and takes only x and y from the parent.
            float createdZ = createdBurst.transform.localPosition.z;
            Vector3 neededLocation = parent.transform.localPosition;
            neededLocation.z = createdZ;
            createdBurst.transform.localPosition = neededLocation;
        }

    }
}
