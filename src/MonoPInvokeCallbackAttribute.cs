using System;

//Atributo para marcar metodos que se llaman desde codigo nativo
public sealed class MonoPInvokeCallbackAttribute : Attribute {

    /// <summary>
    /// The type argument is accepted but not stored; the attribute only marks the method.
    /// </summary>
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }

}//fin de Clase MonoPInvokeCallbackAttribute
