using UnityEngine;

/// <summary>
/// Scale of a particle effect: setting it rescales the effect by the ratio to the old scale.
/// </summary>
public class ParticleScaler : MonoBehaviour
{
    private float _particleScale = 1f;

    public float particleScale
    {
        get { return _particleScale; }
        set
        {
            transform.localScale = transform.localScale * (value / _particleScale);
            _particleScale = value;
        }
    }
}
