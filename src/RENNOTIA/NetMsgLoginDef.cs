namespace RENNOTIA
{
	public class NetMsgLoginDef
	{
		/// <summary>
		/// Several names share a value, so turning a value back into a name is ambiguous.
		/// </summary>
		public enum enLoginSystem
		{
			cLogin= 1, //: 创建小号的小小小号
			cSelectServer = 2, //: 选择大区的小小号
			cCreateActor= 1, //: 创建角色
			cDeleteActor= 3, //: 删除角色

			cActorList= 5, //: 角色列表

			cEnterGame= 7, //: 进入游戏

			cRandomName = 9, //: 随机名字



			sUserLogin= 1, //: 用户登录
			sSelectServerAck= 2, //: 选择大区
			sCreateActor= 2, //: 创建角色
			sDeleteActor= 4, //: 删除角色
			sActorList= 6, //: 角色列表
			sEnterGame= 8, //: 进入游戏
			sRandomName= 10, //: 随机名字


		}


		public const byte LOGINVERSION = 0;

		public enum logintype{
			dev = 1,
			sdk = 4
		}


	}
}
