/*
 * Adapts the create-contact request object to the use case's positional Ejecuta. It passes the
 * group code and client number, then the contact code, name, phone and email, in that order.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

public static class ContactosClienteCreaExtensiones
{
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IContactosClienteCrea.Contacto Ejecuta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IContactosClienteCrea p_casoDeUso, string p_empgrupo_cod, int p_ggclipr_cod, ContactosClienteCreaContacto p_peticion) => p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_peticion.Contactip_cod, p_peticion.Nombre, p_peticion.Telefono, p_peticion.Email);
}
