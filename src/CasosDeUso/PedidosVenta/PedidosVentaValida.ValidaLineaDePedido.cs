/*
 * This part of PedidosVentaValida checks one sales order line against the repository. It returns
 * JSON Patch replace operations for the line fields whose values in the model differ from the
 * validated ones, so the client can bring its model up to date.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

[CasoDeUso(typeof(IPedidosVentaValida), ServiceLifetime.Scoped)]
public partial class PedidosVentaValida : IPedidosVentaValida
{

    /// <summary>
    /// Because this is an iterator, nothing runs until the result is enumerated, and the repository
    /// call happens only then. An empty sequence means the line already matches the validation.
    /// </summary>
    public IEnumerable<JsonPatchOperacion> Ejecuta(string p_empgrupo_cod, string p_emp_cod, IPedidosVentaValida.ValidacionPedido p_modelo, JsonPatchOperacion p_operacion)
    {
        var v_gaartPeticion = (string?)p_operacion.Value;
        var v_ruta = new RutaJson(p_operacion.Path).Relativa(1);
        var v_n_lin = (int?)v_ruta.Evalua("/n_lin").DameValor(p_modelo);
        var v_linea = p_modelo.Lineas[(int)v_ruta.EvaluaClave()!];

        var v_validacion = unidadDeTrabajo.Ejecuta(() => repositorio.ValidaLineaDePedido(p_empgrupo_cod, p_emp_cod, v_gaartPeticion!, v_n_lin!.Value));

        if (v_linea.Descrip != v_validacion.Descrip)
        {
            yield return JsonPatchOperacion.Replace(v_ruta.Evalua("/descrip")!.ToString()!, v_validacion.Descrip);
        }

        if (v_linea.F_entrprev != v_validacion.F_entrprev)
        {
            yield return JsonPatchOperacion.Replace(v_ruta.Evalua("/f_entrprev")!.ToString()!, v_validacion.F_entrprev);
        }

        // When the warehouse code differs, the code and the description are replaced together. For
        // example, a line whose only difference is its price yields just one operation, on its
        // pr_precio path.
        if (v_validacion.Gaalmnom_cod != (string?)v_ruta.Evalua("/gaalmnom_cod")!.DameValor(p_modelo))
        {
            yield return JsonPatchOperacion.Replace(v_ruta.Evalua("/gaalmnom_cod")!.ToString()!, v_validacion.Gaalmnom_cod);
            yield return JsonPatchOperacion.Replace(v_ruta.Evalua("/gaalmnom_des")!.ToString()!, v_validacion.Gaalmnom_des);
        }

        if (v_linea.Pr_precio != v_validacion.Pr_precio)
        {
            yield return JsonPatchOperacion.Replace(v_ruta.Evalua("/pr_precio")!.ToString()!, v_validacion.Pr_precio);
        }
    }
}
