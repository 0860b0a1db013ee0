/*
 * Cell click callback that receives the cell's content and its UISprite background.
 */
using UnityEngine;

public delegate void ClickCellLogicDelegate(System.Object content, UISprite bg);
