/*
 * A ConstructionPart subtype that adds no behaviour of its own.
 */
using UnityEngine;

public class Floor : ConstructionPart
{

}
