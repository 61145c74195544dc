using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

public static class DireccionesClienteCreaExtensiones
{
    /// <summary>
    /// The type mapping runs before the use case, so a bad type throws first. Email is wrapped in a
    /// Dalrazo.Modelos.Email even when it is null, which leaves null handling to that type.
    /// </summary>
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteCrea.Direccion Ejecuta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteCrea p_casoDeUso, string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, DireccionesClienteCreaTipo p_tipo, DireccionesClienteCreaDireccion p_peticion) => p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, DireccionesClienteCreaTipoExtensiones.AModeloDeCasoDeUso(p_tipo), p_peticion.Rsocdir_nom, p_peticion.Dir, p_peticion.Cod_postal, p_peticion.Poblac_cod, p_peticion.Poblac_nom, p_peticion.Provi_cod, p_peticion.Paises_cod, p_peticion.Telefono, new Dalrazo.Modelos.Email(p_peticion.Email), p_peticion.Telefax);
}
