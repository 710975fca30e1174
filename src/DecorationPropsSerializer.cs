/*
 * Holds a table of prop data with the local time it was wrapped; the empty constructor leaves both
 * unset.
 */
using System;
using System.Collections;
using UnityEngine;

public class DecorationPropsSerializer {
	
	public DecorationPropsSerializer(){}
	
	public DecorationPropsSerializer(Hashtable props){
		this.propsData = props;
		this.appPauseTime = DateTime.Now;
	}
	
	public Hashtable propsData{set;get;}
	public DateTime appPauseTime{set;get;}
}
