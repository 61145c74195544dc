/*
 * Lists sale-offer types for a company group. The whole query is delegated to the
 * IAjustesDameListaTiposOfertaVenta use case, and its items are converted into this interface's
 * own TipoOfertaVenta record.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposOfertaVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using JetBrains.Annotations;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Empresas;
using Dalrazo.Filtros;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposOfertaVenta.ITiposOfertaVentaDameListaOld;


namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.TiposOfertaVenta;

[CasoDeUso(typeof(ITiposOfertaVentaDameListaOld), ServiceLifetime.Scoped)]
public class TiposOfertaVentaDameListaOld : ITiposOfertaVentaDameListaOld
{
    readonly IUnidadDeTrabajo unidadDeTrabajo;
    /// <summary>
    /// Another use case supplies the data instead of a repository, and its parameters match those
    /// of Ejecuta one for one.
    /// </summary>
    readonly IAjustesDameListaTiposOfertaVenta casoUsoDelegado;

    public TiposOfertaVentaDameListaOld(IUnidadDeTrabajo p_unidadDeTrabajo,
        IAjustesDameListaTiposOfertaVenta casoUsoDelegado)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.casoUsoDelegado = casoUsoDelegado;
    }

    public TipoOfertaVenta[] Ejecuta(string p_empgrupo_cod,
        Condicion p_filtros, 
        Ordenacion p_orden, 
        int? p_pagina, 
        int? p_elementos)
    {
       // The delegate's item type is named in full because TipoOfertaVenta alone resolves, through
       // the using static, to this interface's own type.
       IAjustesDameListaTiposOfertaVenta.TipoOfertaVenta[] resultado =
         casoUsoDelegado.Ejecuta(p_empgrupo_cod, p_filtros, p_orden, p_pagina, p_elementos);
        return resultado.Select(p=>new TipoOfertaVenta(p.Cod, p.Descrip)).ToArray();
    }
}
