/*
 * Declares an empty class with no members or logic.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Savevalues
{
}
