/*
 * Adds no behaviour of its own; its class name alone gives its instances a separate counter group
 * in TextCounterManager.
 */
using UnityEngine;

public class GoldCollectTextCounterListener : TextCounterListener
{
}
