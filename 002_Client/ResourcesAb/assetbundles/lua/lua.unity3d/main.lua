-- The game's entry script, run first by LuaScrManager.Init: the Lua log switch, and a listener for each event that
-- C# dispatches to Lua, printing what arrives.
local luaLog = true

function EnableLuaLog(enable)
    luaLog = enable
end

local function listen(name)
    GameEvent.CSharpDispatcher.AddEventListener(CSharpEvent[name], GameEvent.EventCallback(function(...)
        if not luaLog then return end
        local line = '[lua] ' .. name
        for _, value in ipairs({...}) do line = line .. ' ' .. tostring(value) end
        print(line)
    end))
end

for _, name in ipairs({
    'C2L_APPLICATION_QUIT', 'C2L_CLICK_BUTTON_EVENT', 'C2L_CROSS_SERVER_CONNECT_SUCCESS', 'C2L_LX_LOG', 'C2L_PROTO_TO_LUA',
    'C2L_SAVE_LOG', 'C2L_SDK_LOGIN_SUCCESS', 'C2L_SHARE_CB', 'C2L_TEST_CHAT_CLEAR_MSG', 'C2L_TEST_SHI_LIAN_TOWER',
    'C2L_TOUCH_EVENT', 'C2L_WINDOW_EVENT_CLOSE_WINDOW', 'C2L_WINDOW_EVENT_SHOW_WINDOW', 'LOGIN_RESET_LOGIN',
    'SERVER_LIST_DOWNLOAD_FINISH', 'SOCKET_CONNECT_SUCCESS_TO_LUA',
}) do
    listen(name)
end
