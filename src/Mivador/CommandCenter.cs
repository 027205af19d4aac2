/*
 * Keeps a table of named callbacks, each tagged to fire on every call or only once.
 * RegisterCommand adds or replaces an entry, and with a null action it removes the entry;
 * RemoveCommand goes through that same path. FireCommand looks the key up, passes the caller's
 * argument to the callback, and then drops fire-once entries.
 */
using System.Collections.Generic;

namespace Mivador{
	public sealed class CommandCenter:Share<CommandCenter>{
		private Dictionary<string,InternalValue> Commands = new Dictionary<string,InternalValue>();
    	private CommandCenter(){}
    	public enum FireTypeEnum{
    		FIREONCE=0,//Fire Once
    		ALWAYS=1//Fire Always
    	}
	    /// <summary>
	    /// A new instance is made on each registration, so FireCommand can tell by reference
	    /// whether the entry under a key was replaced.
	    /// </summary>
	    private class InternalValue{
	    	public System.Action<object> theaction;
	    	public FireTypeEnum fireType;
	    }

	    public bool RegisterCommand(string key,System.Action<object> theAction,FireTypeEnum fireType = FireTypeEnum.ALWAYS){
	    	if(string.IsNullOrEmpty(key)){
	    		return false;
	    	}
	    	// A null action means removal. Removing an absent key still returns true; only a null
	    	// or empty key returns false.
	    	if(theAction == null){//Remove
	    		if(Commands.ContainsKey(key)){	    			
	    			Commands.Remove(key);
	    		}else{//No Action. Just return
	    			return true;
	    		}
	    	}else{
	    		var theInter = new InternalValue();
	    		theInter.theaction = theAction;
	    		theInter.fireType = fireType;
	    		Commands[key] = theInter;		
	    	}
	    	return true;
	    }
	    public bool RemoveCommand(string key){
	    	return RegisterCommand(key,null,FireTypeEnum.ALWAYS);
	    }

	    public bool FireCommand(string key,object param = null){
	    	var result = false;
	    	if(string.IsNullOrEmpty(key)){
	    		return false;
	    	}
	    	InternalValue theInter;
	    	Commands.TryGetValue(key,out theInter);
	    	if(theInter != null){
	    		if(theInter.theaction != null){
		    		theInter.theaction.Invoke(param);
		    		result = true;
		    	}
		    	InternalValue current;
		    	// Removal first checks that the stored entry is still the one just invoked. If the
		    	// callback re-registered the same key, the new entry survives.
		    	if(theInter.fireType == FireTypeEnum.FIREONCE && Commands.TryGetValue(key,out current) && current == theInter){
		    		Commands.Remove(key);
		    	}	
	    	}
	    	return result;
	    }

	    public bool Clear(){
	    	Commands.Clear();
	    	return true;
	    }
	}
}
