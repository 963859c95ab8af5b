/*
 * An empty subclass of AbstractBehaviour that adds no members of its own.
 */
using UnityEngine;

public class AbstractAudio : AbstractBehaviour {
}
