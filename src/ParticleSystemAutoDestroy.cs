/*
 * Destroys its GameObject once the attached ParticleSystem is no longer alive; without a
 * ParticleSystem nothing happens.
 */
using UnityEngine;

public class ParticleSystemAutoDestroy : MonoBehaviour
{
    private ParticleSystem ps;

    public void Start()
    {
        ps = GetComponent<ParticleSystem>();
    }

    public void Update()
    {
        if(ps && !ps.IsAlive())
        {
            Destroy(gameObject);
        }
    }
}
