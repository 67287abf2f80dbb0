/*
 * Each constructor hands its assembly, resource name or calling object unchanged to the matching
 * ResourceBase constructor.
 */
using System.Reflection;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB{

	public class BRGDBResource : ResourceBase{	

		public BRGDBResource(Assembly inCallingAssembly) : base(inCallingAssembly){		
		}

		public BRGDBResource(string inResourceName) : base(inResourceName){		
		}

		public BRGDBResource(object inCallingObject) : base(inCallingObject){		
		}
	}//BRGDBResource()
}//lorrevia.com.Bridge.DB
