/*
 * Contract with no arguments returning pairs of category and section.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

public interface IAjustesDameLista
{
    Ajuste[] Ejecuta();

    public record Ajuste(string Categoria, string Seccion);
}
