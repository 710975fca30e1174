/*
 * Scene helper that stops the run sound on Awake, finds sprites by name, destroys the
 * MainMenu-tagged object and spawns a fire explosion under ParticlesPosition.
 */
using UnityEngine;


public class ReferenceScript : MonoBehaviour {
    public Sprite[] sprites;

    private GameObject Effect;
    void Awake()
    {
        SoundManager.Instance.stopRunSound();
    }
    void DestroyMainMenu()
    {
        Destroy(GameObject.FindWithTag("MainMenu"));
    }
    //Gets the sprite with the given name
    internal Sprite GetSprite(string name)
    {
        // Linear scan where the first match wins among duplicate names, and null is returned when
        // nothing matches.
        for (int i = 0; i < sprites.Length; i++)
        {
            if (sprites[i].name.Equals(name))
            {
                return sprites[i];
            }
        }
        return null;
    }

    public void InstantiateEffect()
    {
        Effect = (GameObject)Instantiate(Resources.Load("Effects/FireExplosion"));
        Effect.transform.parent = GameObject.Find("ParticlesPosition").transform;
        // A zero local position puts the effect exactly on its parent.
        Effect.transform.localPosition = Vector3.zero;

    }
}
