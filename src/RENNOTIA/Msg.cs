/*
 * Defines the network message shapes: Msg pairs sequence and command numbers with a RootMessage,
 * and DATAHEADER is a fixed-size header. MsgHandleEvent passes one RootMessage to every subscribed
 * MsgHandler.
 */
using MessageDefine;
using ProtoBuf;

namespace RENNOTIA
{
    public class Msg
    {
        public ushort _seq;
        public ushort _cmd;

        public proto.RootMsg.RootMessage rootMsg;

    };

    ///消息头 ， 内存结构最终会对消息头进行对齐操作，特意安排各变量类型大小顺序以完美消除补齐空间
    public struct DATAHEADER  //Json 结构还有更单的方式，根据{}的完整数量来判定消息是不是完整
    {
        public ushort len; // 消息完整包长
        public ushort cmd; //消息类型

        public EncodePart encodePart;

        //加密和压缩用个结构不知道对不对
        public struct EncodePart
        {
            public ushort encoding; // 编码算法
            public ushort compression; // 压缩算法

        };
        public ulong topLen;


        /// <summary>
        /// The fields add up to 16 bytes: len 2, cmd 2, encodePart 4 (two ushorts) and topLen 8.
        /// </summary>
        public static int Length()
        {
            return 16;
        }

    };

	public class MsgHandleEvent
	{
		//拥有一个添加该事件到底下所有处理器的方法
		MsgHandler q_Events;
		
		public event MsgHandler handlers
		{
			// Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
			// cannot lose a handler.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{ q_Events += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{ q_Events -= value; }
		}
		
		public void onMsg(proto.RootMsg.RootMessage _msg)
		{
			q_Events(_msg);
		}
	}
}
