/*
 * Channel that sends one Hashtable message over TCP.
 */
using SelraNex;
using UnityEngine;
using System.Collections;

namespace SelraNex
{
    public interface TcpChannel
    {
        void send(System.Collections.Hashtable map);
    }
}
