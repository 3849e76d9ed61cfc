// Stand-in for the vendor's license server, which cannot be had here: it refuses every key.
var app = WebApplication.Create(args);
app.MapPost("/api/license/activate", () => Results.Text("This license key is not valid.", statusCode: 403));
app.Run();
