/*
 * Declares a callback type that takes an SF3DTextGameObject and returns nothing.
 */
using UnityEngine;

public delegate void TextAnimationDidFinishDelegate(SF3DTextGameObject textObject);
