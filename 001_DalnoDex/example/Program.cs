// Makes one payment through RetailerManager on the stand-in terminal and prints the result.
using System;
using System.Threading;
using DalnoDex;

// Signalled by both the result lambda and the error lambda, so the main thread can block until
// either one has run.
var done = new ManualResetEventSlim();
var param = new PaymentParam.Builder()
    .TotalAmount("12.34")
    .Currency(ISO4217ActiveCurrency.EUR)
    .TransactionReference("EXAMPLE-0001")
    .Build();

// The call returns the exchange identification at once, and the outcome arrives later through one
// of the two lambdas, possibly on another thread.
string exchangeId = RetailerManager.ProvideFinancialService().NewPaymentExchange(param).StartAsyncExchange(
    result =>
    {
        Console.WriteLine($"response: {result.Response} {result.ResponseReason}");
        Console.WriteLine($"totalAmount: {result.TotalAmount} {result.Currency}");
        Console.WriteLine($"maskedPAN: {result.MaskedPAN} {result.CardBrand}");
        Console.WriteLine($"authorisationCode: {result.AuthorisationCode}");
        done.Set();
    },
    (code, message) =>
    {
        Console.WriteLine($"error {code}: {message}");
        done.Set();
    });

Console.WriteLine($"exchangeIdentification: {exchangeId}");
// Ten-second cap: Wait returns false if neither lambda has signalled in time.
if (!done.Wait(TimeSpan.FromSeconds(10)))
    Console.WriteLine("no answer from the terminal");
