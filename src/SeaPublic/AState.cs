/*
 * Identifiers the game states return from state() to tell themselves apart.
 */
using UnityEngine;
namespace SeaPublic {
	public static class AState {
        public enum state {
            SPLASH, START, REGIST, LOGIN, RUNNING, STOP, FTBEGIN, FTPLAY, FTEND, GUIDE, NGUI
        }
    }
}
