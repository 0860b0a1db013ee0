/*
 * Lays out one chat bubble in a vertically stacked list and returns where the next bubble starts.
 * InviteMsg wraps a MsgItem together with five integer ids, and its init overload keeps that
 * wrapper before passing the message and teamID on. init fills the name and text labels and
 * measures the printed text. It then moves the cell to the new anchor and sizes the collider and
 * background from the text height. Last, it picks the styling for the message's side. Clicks hand
 * the cell to the stored callback, and drags scroll the parent.
 */
using UnityEngine;
using SelraNex;
using SeaPublic;

public class InviteMsg
{
	public InviteMsg(int Hid, int Pid, int Did, int Tnum, int Tid, MsgItem m)
	{
		this.hdID = Hid;
		this.portID = Pid;
		this.dockID = Did;
		this.teamNum = Tnum;
		this.teamID = Tid;
		this.msg = m;
	}

	public int hdID;

	public int portID;

	public int dockID;

	public int teamID;

	public int teamNum;

	public MsgItem msg;
}

public class NLabelChatMsgCell : UIEventListener
{
	public float init(InviteMsg chat, float anchor, ConfirmLogicDelegate callback)
	{
		// Stored so that whoever receives this cell through the callback can read the invite's
		// ids; the plain MsgItem overload leaves it untouched.
		this.inviteMsg = chat;
		return this.init(chat.msg, anchor, callback, chat.teamID);
	}

	/// <summary>
	/// Worked example: a text height of 40 (relativeSize.y 2 × scale 20) and an incoming anchor of
	/// 100 give 100 + 40 + 55 = 195, which is both the cell's y position and the return value.
	/// </summary>
	public float init(MsgItem chat, float anchor, ConfirmLogicDelegate callback, int teamid = 0)
	{
		this.teamID = teamid;
		this.msg = chat;
		this.LabelUserName.text = NGUIPublic.getSendOrRecvName(this.msg);
		NGUIPublic.setChatMsgStyle2(this.labelChatCell, chat, false);
		this.callbackFunc = callback;
		Vector2 textSize = this.labelChatCell.font.CalculatePrintedSize(this.labelChatCell.processedText, this.labelChatCell.supportEncoding, this.labelChatCell.symbolStyle);
		// relativeSize is in label units, so it is multiplied by the label's local scale to get
		// the height in the cell's space.
		float textHeight = this.labelChatCell.relativeSize.y * this.labelChatCell.transform.localScale.y;
		anchor += textHeight + 55f;
		base.transform.localPosition = new Vector3(0f, anchor, 0f);
		BoxCollider boxCollider = base.transform.GetComponent(typeof(BoxCollider)) as BoxCollider;
		Vector3 size = boxCollider.size;
		size.y = this.labelChatCell.relativeSize.y * this.labelChatCell.transform.localScale.y;
		// With a text height of 40 the collider becomes 105 tall, and the background below becomes
		// 105 − 20 = 85.
		size.y += 65f;
		boxCollider.size = size;
		Vector3 center = boxCollider.center;
		// A centre of minus half the height puts the collider's top edge at the cell origin, so
		// the box hangs downward over the text.
		center.y = -boxCollider.size.y / 2f;
		boxCollider.center = center;
		Vector2 nameSize = this.LabelUserName.font.CalculatePrintedSize(this.LabelUserName.processedText, this.LabelUserName.supportEncoding, this.LabelUserName.symbolStyle);
		// The bubble is as wide as the wider of the name and the text, scaled, plus 50 of padding.
		float bubbleWidth = ((nameSize.x <= textSize.x) ? textSize.x : nameSize.x) * this.labelChatCell.transform.localScale.x + 50f;
		this.SlicedSpriteBg.transform.localScale = new Vector3(bubbleWidth, size.y - 20f, 1f);
		// A message whose uid equals YhEntity.yh.id gets the mirrored, right-aligned style; every
		// other message gets the default style.
		if (this.msg.uid == YhEntity.yh.id)
		{
			this.initSelfChatMsg();
		}
		else
		{
			this.initOtherChatMsg();
		}
		return anchor;
	}

	private void initSelfChatMsg()
	{
		// Flipping 180° about Y mirrors the sprite around its pivot, so it is shifted right by its
		// own width plus 12 to stay in view.
		this.SlicedSpriteBg.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		this.SlicedSpriteBg.transform.localPosition = new Vector3(12f + this.SlicedSpriteBg.transform.localScale.x, 0f, 0f);
		this.SlicedSpriteBg.color = SeaPublic.Utilities.newColor(149f, 230f, 52f);
		this.labelChatCell.color = Color.black;
		// Right-aligns the bubble against x = 520: a bubble 200 wide puts the content at 320.
		this.contentGo.transform.localPosition = new Vector3(520f - this.SlicedSpriteBg.transform.localScale.x, 0f, 0f);
	}

	private void initOtherChatMsg()
	{
		// Each field the self style changes is reset here, because a cell may be reused for a
		// message from the other side.
		this.SlicedSpriteBg.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		this.SlicedSpriteBg.transform.localPosition = new Vector3(0f, 0f, 0f);
		this.SlicedSpriteBg.color = Color.white;
		this.contentGo.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	public void cleanMsg()
	{
		this.msg = null;
		this.labelChatCell.text = string.Empty;
	}

	public float moveUp(float anchor)
	{
		// Adds only the text height to the anchor, without the 55 of padding that init adds.
		base.transform.localPosition = new Vector3(0f, anchor, 0f);
		float result = anchor + this.labelChatCell.relativeSize.y * this.labelChatCell.transform.localScale.y;
		return result;
	}

	private void OnClick()
	{
		if (this.callbackFunc != null)
		{
			this.callbackFunc(this);
		}
	}

	private void OnDrag(Vector2 delta)
	{
		// Passes the drag to the parent transform, so the whole list moves rather than this one
		// cell.
		SlideNGUI.dragMoveUIGameObjVerticality(base.transform.parent, delta, NPanelChatFullScreen.moveRect, 20f);
	}

	public MsgItem msg;

	public InviteMsg inviteMsg;

	public GameObject contentGo;

	public UILabel LabelUserName;

	public UILabel labelChatCell;

	public UISprite SlicedSpriteBg;

	public int teamID;

	private ConfirmLogicDelegate callbackFunc;
}
