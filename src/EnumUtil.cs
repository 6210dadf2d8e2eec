/*
 * Turns a string into enum value T by name, ignoring case.
 */
using System;

public static class EnumUtil{
    public static T ParseEnum<T>(string value){
        return (T)Enum.Parse(typeof(T), value, true);
    }
}
