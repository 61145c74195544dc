using Dalrazo.Filtros;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;

public interface IDireccionesProveedorDameLista
{
    Direccion[] Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Direccion(Direccion.TipoDir Tipo, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal,
        string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom,
        string Telefono, Email Email, string Telefax)
    {
        /// <summary>The use case names the types Social, Facturacion and Envio; the controller Soc, Fac and Env.</summary>
        public enum TipoDir { Soc, Fac, Env, Social = Soc, Facturacion = Fac, Envio = Env }
    }
}
