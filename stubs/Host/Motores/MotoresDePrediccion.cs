// Stand-in of the outside forecasting and association-rule engines that OpcionesPrediccion.Prophet
// and .Apriori name: plain endpoints of the host stand-in that compute their answer from what they
// are sent. Prophet: a least-squares linear trend over the series with a band of twice the
// residuals' standard deviation, for the dates sent and the months asked after them. Apriori: the
// rules "A → B" of the articles bought together, from co-purchase counts.
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Dalrazo.Api.Host.Motores;

[ApiController]
[AllowAnonymous]
[Route("motores")]
public class MotoresDePrediccion : ControllerBase
{
    public record Punto(DateTime Ds, decimal Y);

    public record PeticionProphet(Punto[] Historia, int Periodos);

    public record Prediccion(DateTime Ds, decimal Yhat, decimal Yhat_lower, decimal Yhat_upper, decimal Trend);

    public record PeticionApriori(string[][] Transacciones, decimal Soporte_minimo, decimal Confianza_minima);

    public record Regla(string[] Antecedentes, string[] Consecuentes, decimal Soporte, decimal Confianza, decimal Lift);

    [HttpPost("prophet")]
    public ActionResult<Prediccion[]> Prophet([FromBody] PeticionProphet p_peticion)
    {
        var historia = p_peticion.Historia.OrderBy(p => p.Ds).ToArray();
        if (historia.Length == 0)
            return BadRequest("La serie está vacía");
        var n = historia.Length;
        var mediaT = (n - 1) / 2m;
        var mediaY = historia.Average(p => p.Y);
        var varianza = Enumerable.Range(0, n).Sum(t => (t - mediaT) * (t - mediaT));
        var pendiente = varianza == 0 ? 0 : Enumerable.Range(0, n).Sum(t => (t - mediaT) * (historia[t].Y - mediaY)) / varianza;
        decimal Tendencia(int t) => mediaY + pendiente * (t - mediaT);
        var desviacion = (decimal)Math.Sqrt((double)(Enumerable.Range(0, n).Sum(t => (historia[t].Y - Tendencia(t)) * (historia[t].Y - Tendencia(t))) / n));
        var fechas = historia.Select(p => p.Ds).Concat(Enumerable.Range(1, Math.Max(p_peticion.Periodos, 0)).Select(m => historia[^1].Ds.AddMonths(m)));
        return fechas.Select((ds, t) =>
        {
            var tendencia = Math.Round(Tendencia(t), 4);
            return new Prediccion(ds, tendencia, Math.Round(tendencia - 2 * desviacion, 4), Math.Round(tendencia + 2 * desviacion, 4), tendencia);
        }).ToArray();
    }

    [HttpPost("apriori")]
    public ActionResult<Regla[]> Apriori([FromBody] PeticionApriori p_peticion)
    {
        var cestas = p_peticion.Transacciones.Select(t => t.Distinct().ToArray()).ToArray();
        if (cestas.Length == 0)
            return Array.Empty<Regla>();
        var cuentas = cestas.SelectMany(c => c).GroupBy(a => a).ToDictionary(g => g.Key, g => (decimal)g.Count());
        return cestas.SelectMany(c => c.SelectMany(a => c.Where(b => b != a).Select(b => (a, b))))
            .GroupBy(p => p)
            .Select(g => new
            {
                g.Key.a,
                g.Key.b,
                Soporte = g.Count() / (decimal)cestas.Length,
                Confianza = g.Count() / cuentas[g.Key.a],
            })
            .Where(r => r.Soporte >= p_peticion.Soporte_minimo && r.Confianza >= p_peticion.Confianza_minima)
            .Select(r => new Regla([r.a], [r.b], Math.Round(r.Soporte, 4), Math.Round(r.Confianza, 4), Math.Round(r.Confianza / (cuentas[r.b] / cestas.Length), 4)))
            .OrderByDescending(r => r.Confianza).ThenByDescending(r => r.Soporte)
            .ToArray();
    }
}
