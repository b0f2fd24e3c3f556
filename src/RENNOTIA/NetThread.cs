/*
 * Base class for stream-bound workers: the constructor stores a NetworkStream and NetStream reads
 * or replaces it. OnResetStream is an overridable hook that does nothing by default.
 */
using System.Net.Sockets;

namespace RENNOTIA
{
	public abstract class NetThread
	{

        protected NetworkStream mStream;




        public NetThread(NetworkStream stream)
        {
            mStream = stream;

        }

        /// <summary>
        /// 重新关联网络流
        /// </summary>
        /// <param name="stream"></param>
        public virtual void OnResetStream(System.Net.Sockets.NetworkStream stream)
        {

        }


        public System.Net.Sockets.NetworkStream NetStream
        {
            get { return mStream; }
            set { mStream = value; }
        }

    };

}
