/*
 * Opens an AppSession named by the first two arguments and prints the JSON user record in each
 * further argument's file. It adds an empty Lead per file, then stores those leads with an empty
 * log list and prints the session summary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Obsalin;

var session = new AppSession(args[0], args[1], new AppSettings());
var results = new List<Lead>();
for (int i = 2; i < args.Length; i++)
{
    var user = JsonSerializer.Deserialize<IndonetworkUser>(File.ReadAllText(args[i])).data;
    Console.WriteLine($"user {user.id}: {user.name}, phone {user.phone}, has_phone {user.has_phone}");
    results.Add(new Lead());
}
session.SetData(results, new List<Log>());
Console.WriteLine($"session {session.Code} {session.Name}: page {session.Page}, {session.Results.Count} results, last update {session.LastUpdate:O}");
