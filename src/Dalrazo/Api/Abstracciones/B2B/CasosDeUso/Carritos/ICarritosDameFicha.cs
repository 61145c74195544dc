using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;

/// <summary>The totals of the signed-in customer's cart in a company.</summary>
public interface ICarritosDameFicha
{
    Carrito Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id);

    public record Carrito(string Monedas_cod, string Monedas_des, decimal Importe_lineas, decimal? Importe_dto, decimal Importe_total, decimal? Importe_impu, string Monedas_iso, decimal Importe_rec);
}
