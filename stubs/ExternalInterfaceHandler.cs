// Stand-in for the bridge to the phone's native services (ads, in-app billing, Game Center): not the
// real bridge. Each request is printed; an in-app purchase is always answered unpaid ("false"), and
// only the tests may set another answer.
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Tests")]

public enum eEXTERNAL_REQ_TYPE
{
	Initialize,
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	Hide_FullScreen_Ads,
	InAppConsumable,
	InAppNonConsumable,
	GetInAppData,
	Send_Score,
	Show_Score,
	ApplicationQuit
}

public enum eEXTERNAL_BackGround_FullAds { Deactivate, Activate }

public enum eEXTERNAL_Build_Type { Free, Premium, Custom }

public delegate void ExternalRequestCallback(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

public class ExternalInterfaceHandler
{
	static ExternalInterfaceHandler instance;
	public static ExternalInterfaceHandler Instance { get { return instance ?? (instance = new ExternalInterfaceHandler()); } }

	internal static string purchaseAnswer = "false";

	public eEXTERNAL_Build_Type BuildType = eEXTERNAL_Build_Type.Free;

	eEXTERNAL_BackGround_FullAds backGroundAds;
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds
	{
		get { return backGroundAds; }
		set { backGroundAds = value; Debug.Log("native: background full-screen ads " + value); }
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE reqType, string requestedId, ExternalRequestCallback callback)
	{
		Debug.Log("native: " + reqType + (requestedId == string.Empty ? "" : " " + requestedId));
		switch (reqType)
		{
		case eEXTERNAL_REQ_TYPE.InAppConsumable:
		case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
			if (callback != null) callback(reqType, requestedId, purchaseAnswer);
			break;
		case eEXTERNAL_REQ_TYPE.ApplicationQuit:
			Application.Quit();
			break;
		}
	}
}
