/*
 * Builds the validation patcher for a sales offer: each rule pairs a patch operation kind (Replace
 * or Add) and a path with a handler, which receives the company group code, the company code, the
 * model and the operation. The rules are chained into a single IParcheador<ValidacionOferta>. Most
 * handlers are called on bun. The chapter and line-number handlers are called on this class
 * instead.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.Dtos;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Extensores.Colecciones;
using Dalrazo.Extensores.Maths;
using Dalrazo.Extensores.Primitivos;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Validaciones;
using ValidacionOferta = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida.ValidacionOferta;
using CreadorValidacion = Dalrazo.Validaciones.CreadorDeParcheador<Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida.ValidacionOferta>;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

public partial class OfertasVentaValida : IOfertasVentaValida
{
    /// <summary>
    /// A new patcher is built on every call, and each rule captures p_empgrupo_cod and p_emp_cod.
    /// Type, date, quantity and article have both a Replace and an Add rule, and each pair shares
    /// the same handler. Estado, capitulo and n_lin have only a Replace rule. The last rule is
    /// joined with Con rather than Y. It matches an Add on the line path itself, not on a field of
    /// the line, and sends it to ModificaOfertaCreacionLineaNueva.
    /// </summary>
    public IParcheador<ValidacionOferta> ParcheadorDeValidacionOferta
        (int p_empgrupo_cod,
         int p_emp_cod) =>
        new CreadorValidacion()
            .Combina(p => p.Donde(_ => _.Replace("/ggofetip_cod"))
                           .Lanza((p_modelo, p_operacion) => bun.CreaOfertaTipoDeOferta(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
            .Y(p => p.Donde(_ => _.Add("/ggofetip_cod"))
                     .Lanza((p_modelo, p_operacion) => bun.CreaOfertaTipoDeOferta(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
            .Y(p => p.Donde(_ => _.Replace("/f_ofe"))
                     .Lanza((p_modelo, p_operacion) => bun.CreaOfertaFechaDeOferta(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
            .Y(p => p.Donde(_ => _.Add("/f_ofe"))
                     .Lanza((p_modelo, p_operacion) => bun.CreaOfertaFechaDeOferta(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
            .Y(p => p.Donde(_ => _.Replace("/ggestado_cod"))
                     .Lanza((p_modelo, p_operacion) => bun.ModificaOfertaEstado(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
            .Y(p => p.Donde(_ => _.Replace("/capitulos/?/capitulo"))
                     .Lanza((p_modelo, p_operacion) => ModificaOfertaCapitulo(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
            .Y(p => p.Donde(_ => _.Replace("/capitulos/?/lineas/?/n_lin"))
                     .Lanza((p_modelo, p_operacion) => ModificaOfertaLinea(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
            .Y(p => p.Donde(_ => _.Replace("/capitulos/?/lineas/?/c_uni1"))
                     .Lanza((p_modelo, p_operacion) => bun.ModificaOfertaCantidad(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
            .Y(p => p.Donde(_ => _.Add("/capitulos/?/lineas/?/c_uni1"))
                     .Lanza((p_modelo, p_operacion) => bun.ModificaOfertaCantidad(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
            .Y(p => p.Donde(_ => _.Replace("/capitulos/?/lineas/?/gaart_cod"))
                     .Lanza((p_modelo, p_operacion) => bun.ModificaOfertaArticulo(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
            .Y(p => p.Donde(_ => _.Add("/capitulos/?/lineas/?/gaart_cod"))
                     .Lanza((p_modelo, p_operacion) => bun.ModificaOfertaArticulo(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)))
            .Con(p => p.Donde(_ => _.Add("/capitulos/?/lineas/?"))
                     .Lanza((p_modelo, p_operacion) => bun.ModificaOfertaCreacionLineaNueva(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion)));
}
