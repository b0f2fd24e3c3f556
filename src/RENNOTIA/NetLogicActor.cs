/*
 * Lazily created singleton: the first read of Instance builds the object, and every later read
 * returns that same one.
 */
namespace RENNOTIA
{	
	public class NetLogicActor
	{

        static NetLogicActor mNetLogicActor;



        public static NetLogicActor Instance
        {
            get {
                if (mNetLogicActor == null)
                    mNetLogicActor = new NetLogicActor();

                return mNetLogicActor;
            }
        }

        public NetLogicActor()
		{

		}



	}
}
