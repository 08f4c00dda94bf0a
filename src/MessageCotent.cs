/*
 * Renders one chat row. showChat picks a channel label or a radio icon, then setVipInfo sets the
 * name, wraps the text and sizes the row's BoxCollider from the resulting height. A click on a
 * link in the text splits its URL on '|' and passes both parts, with the stored Chat, to
 * doSomething.
 */
using System.Text;
using UnityEngine;

public class MessageCotent : OpenWindowOnClick {

	public UILabel info;
	public GameObject vipInfo;
	public UILabel channelName;
	public UISprite radio;
	public UISprite line;
	public UILabel nameLable;
	public UISprite vipSprite;

	private int minHeight = 0;

	private int id;

	private Chat msg;

	/// <summary>
	/// Bracket state is a field, so it carries over between getMsgList calls.
	/// </summary>
	private bool isPrint = true;

	/// <summary>
	/// The row is at least minHeight tall. Otherwise it is the text height plus the line height
	/// plus 12.
	/// </summary>
	public int getTolHeitht(){
		return Mathf.Max(minHeight,info.height+line.height+12);
	}



	public void setVipInfo(Chat ch) {
		msg = ch;



		if(ch.isShow !=5) {
			updateNameLabel(ch);
		}


		info.text = getMsgList(ChatManagerment.Instance.initStringForSS(ch));


		Vector3 tem = line.transform.localPosition;
		// Moves the divider down by the wrapped text height, offset by 20.
		line.transform.localPosition = new Vector3(tem.x, tem.y - info.height + 20, tem.z);
		
		BoxCollider bc = GetComponent<BoxCollider>();
		int tolH = getTolHeitht();
		bc.size = new Vector3(500, tolH, 0);
		// The center uses integer division. For a height of 101 the center is -50 + 30 = -20.
		bc.center = new Vector3(-33, -tolH / 2 + 30, 0);
		
	}

	private void updateNameLabel(Chat ch){
		int vip=0;
		// For channel 3, the badge shows the receiver's VIP level when the receiver is not the
		// local user, and the sender's level otherwise.
		if(ch.channelType==3 && ch.friendReceiveUid!=UserManager.Instance.self.uid){
			vip = EXPSampleManager.Instance.getLevel(3,ch.friendReceiveVip);
		}else{
			vip = EXPSampleManager.Instance.getLevel(3,ch.vip);
		}
	

		Vector3 tem = vipInfo.transform.localPosition;
		string job=ChatManagerment.Instance.getJobForChat(ch);

		if(job!=null && job.Length==0){
			job=null;
		}

		string name=null;
		if(ch.channelType==3){
			string prefix=null;
			if(ch.friendReceiveUid==UserManager.Instance.self.uid){
				prefix = LanguageConfigManager.Instance.getLanguage("chat12");
				name=ch.name+job;
			}
			else{
				prefix = LanguageConfigManager.Instance.getLanguage("chat11");
				name=prefix+ch.friendReceiveName+job;
			}

		}else{
			name=ch.name+job;
		}


		nameLable.text=name;

		// Only a sender with VIP shows the badge beside the name.
		if(vip>0)
		{
			vipInfo.gameObject.SetActive(true);
		    vipInfo.transform.localPosition = new Vector3(tem.x + nameLable.width+5, tem.y, tem.z);
		    vipSprite.spriteName = "vip_" + vip. ToString();
		}
	}

	void OnClick(){
		string url = info.GetUrlAtPosition (UICamera.lastHit.point);
		if(!string.IsNullOrEmpty (url))
		{
			string[] urlInfo=url.Split('|');

			doSomething(urlInfo[0],urlInfo[1],msg);
		}
	}

	/// <summary>
	/// Adds up estimated widths, skipping anything inside square brackets. A space counts 6, a
	/// digit 14, other one-byte characters 12 and wider characters 22. Once the sum reaches 418, a
	/// newline goes before the current character. For example, 35 letters sum to 420, so the break
	/// falls before the 35th.
	/// </summary>
	private string getMsgList(string msg){
		int sum = 0;
		for (int i = 0; i < msg.Length; i++) {
			char ch=msg[i];
			if(ch=='['){
				isPrint=false;
			}else if(ch==']'){
				isPrint=true;
			}
			if(isPrint && ch!=']'){
				int len = byteLength(ch.ToString());
				if(len==1){
					if(ch == ' ')sum+=6;
					else if(ch>='0' && ch<='9')sum+=14;
					else sum+=12;
				}else{
					sum+=22;
				}
				if(sum>=418){
					msg = msg.Insert(i,"\n");
					// Steps past the inserted newline. The width of the current character is
					// dropped by the reset.
					i++;
					sum=0;
				}
			}
		}
		return msg;
	}

	private int byteLength(string str)
	{
		// For one character the encoding is UTF-16 little-endian, so the result is 1 for code
		// points up to 255 and 2 above that.
		byte[] bytes= Encoding.Unicode.GetBytes(str);
		int sum=0;
		for (int i = 0; i < bytes.GetLength(0); i++)
		{
			if (i%2==0)
			{
				sum++;
			}
			else
			{
				if (bytes[i] > 0)
					sum++;
			}
		}

		return sum;
	}

	public void showChat(Chat ch) {
		
		if(ch.channelType==5) {
			channelName.gameObject.SetActive(false);
			radio.gameObject.SetActive(true);
			// Radio rows keep at least 56 units of height for the icon.
			minHeight=56;
		} else {
			channelName.gameObject.SetActive(true);
			radio.gameObject.SetActive(false);
		
			string chatname=ChatManagerment.Instance.getChatType(ch.channelType);
		  	channelName.text=chatname;
		}
		
		setVipInfo(ch);
	}
}
