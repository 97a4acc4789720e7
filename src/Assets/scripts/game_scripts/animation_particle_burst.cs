/*
 * Animation-event handler that emits busrt_q particles at once from the assigned system.
 */
using UnityEngine;

public class animation_particle_burst : MonoBehaviour {

    public ParticleSystem ps;
    public int busrt_q = 50;

    void set_burst()
    {
        ps.Emit(busrt_q);
    }
}
