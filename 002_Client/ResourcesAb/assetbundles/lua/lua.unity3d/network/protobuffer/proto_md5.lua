-- The checksum of the protocol the client was built with; the login sends it (m_client_login_tos.proto_md5).
return 'b5f46152032c19f1785e007946f4bd47'
