/*
 * Declares the members a channel handler implements: each On-prefixed callback takes a single
 * string, and pay_before and pay take the same five arguments.
 */
namespace com.bravalin.channel{
	using UnityEngine;
	
	

	public interface IChannelHandle
	{
		void initConstants ();
		
		//获取参数
		string getCpParam(params object[] args);

		void OnInitSuccess(string result);
		
		void OnLoginSuccess(string result);
		
		void OnLoginFail(string msg);


		/// <summary>
		/// The parameter is an untyped object, so any value, including null, can be passed.
		/// </summary>
		string getPriceString(object data);

		void pay_before(int total, string payName, string paycode, int count, string callBackInfo);

		void pay(int total, string payName, string paycode, int count, string callBackInfo);

		// 支付成功
		void OnPaySuccess(string msg);
		
		// 支付失败
		void OnPayFail(string msg);
		
		void onExit();
	}
}
