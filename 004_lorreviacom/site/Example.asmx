<%@ WebService Language="C#" Class="lorrevia.com.Site.ExampleService" %>
