namespace Client
{
    //是否连接Connect
    public delegate void ConnectSocketDelegate( bool result );
}
