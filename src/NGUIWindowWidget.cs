/*
 * An empty subclass of HasParameter with no members of its own.
 */
using UnityEngine;

public class NGUIWindowWidget :HasParameter {
}
