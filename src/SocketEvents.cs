/*
 * Socket event codes from 901; CLOSE, ERROR and DATA follow as 902 to 904.
 */
using UnityEngine;

public enum SocketEvents
{
    SOCKET_CONNECT = 901,
    SOCKET_CLOSE,
    SOCKET_ERROR,
    SOCKET_DATA
}
