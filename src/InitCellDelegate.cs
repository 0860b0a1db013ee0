/*
 * Callback that fills a cell GameObject from its content object.
 */
using UnityEngine;

public delegate void InitCellDelegate(GameObject cell, System.Object content);
