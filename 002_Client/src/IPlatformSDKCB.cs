/*
 * Callbacks that receive SDK login, exit and pay results as strings.
 */
using UnityEngine;

public interface IPlatformSDKCB
{
    //SDK登陆返回
    void loginCallback( string result );
    //SDK退出返回
    void exitCallback( string result );
    //支付返回
    void payCallback( string result );
}
