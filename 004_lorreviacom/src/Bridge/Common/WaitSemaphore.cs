/*
 * Takes one count of a named operating-system semaphore for the object's lifetime, either retrying
 * forever or trying once with a timeout, and returns that count in the release step registered
 * through AddRelease.
 */
using System.Threading;

namespace lorrevia.com.Bridge.Common{

	public class WaitSemaphore : DisposeBase{

		private Semaphore 	m_Semaphore;
		private bool		m_Ownership;

		public bool Ownership{
			
			get{
				return m_Ownership;
			}
		}//Ownership

		public WaitSemaphore(string inSemaphoreName, int inMaximumCount) : this(inSemaphoreName, inMaximumCount, -1){
		}//constructor

		public WaitSemaphore(string inSemaphoreName, int inMaximumCount, int inWaitMilliseconds){
			
			//開放メソッド初期化
			AddRelease(new ReleaseMethod(doRelease));
			
			// A maximum count of zero skips the semaphore entirely, so Ownership stays false.
			if(inMaximumCount == 0){
				return;
			}
			
			m_Ownership = false;

			// -1 means wait indefinitely, polled in 500 ms attempts; the handle is closed and
			// reopened after each miss.
			if(inWaitMilliseconds == -1){

				while(true){
				
					//open new instance
					m_Semaphore = new Semaphore(inMaximumCount, inMaximumCount, inSemaphoreName);
				
					//sleep cycle is 500msec
					if(m_Semaphore.WaitOne(500)){
						break;
					}//get control privilage
			
					//not get control privilage
					m_Semaphore.Close();
					m_Semaphore.Dispose();
				}

				m_Ownership = true;
			}
			else{
				
				//open new instance
				m_Semaphore = new Semaphore(inMaximumCount, inMaximumCount, inSemaphoreName);
				
				// A single timed attempt; on timeout Ownership stays false but the handle is kept.
				if(m_Semaphore.WaitOne(inWaitMilliseconds)){
					m_Ownership = true;
				}
			}
		}//constructor

		private void doRelease(){

			if(m_Semaphore != null){

				if(m_Ownership){
					
					try{
						m_Semaphore.Release();
					}
					catch(System.Threading.SemaphoreFullException){
						//ここでは何もしない
					}
					catch{
						throw;
					}
				}//強制的に処理継続
				
				m_Semaphore.Close();
				m_Semaphore.Dispose();

				m_Semaphore = null;
			}
		}//doRelease()
	}//WaitSemaphore
}//lorrevia.com.Bridge.Common
