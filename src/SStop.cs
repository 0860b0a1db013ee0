/*
 * Idle STOP state: it ignores network replies and does no work, though before() still follows the
 * two-call pattern, where the first call arms it and update() makes the second.
 */
using UnityEngine;
using System;
using SeaPublic;
using SeaGlobal;
using SeaGUI;
using Net;

public class SStop : AbstractState {


    private bool isDoBefore;

    public SStop(){
	}



	public override void update() {
        if (isDoBefore) {
            before();
            isDoBefore = false;
        }
    }
    
	public override AState.state state() {
		return AState.state.STOP;
	}


	public override void onNetwork(int succ, String obj) {

	}

	public override void before() {
        if (!isDoBefore) {
            isDoBefore = true;
            return;
        }
	}

	public override void after() {
	}

	public override int init() {
		
		return 0;
	}
}
