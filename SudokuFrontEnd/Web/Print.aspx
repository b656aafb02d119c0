<%@ Page Language="C#" %>
<%-- The printable copy, opened by SudokuPage.PrintableClick. The init parameter print makes App start
     PrintPage, which asks the main page for its puzzle. --%>
<html>
<head>
    <title>Sudoku - printable</title>
    <style type="text/css">
        html, body { height: 100%; overflow: auto; }
        body { padding: 0; margin: 0; }
        #silverlightControlHost { height: 100%; }
    </style>
</head>
<body>
    <div id="silverlightControlHost">
        <object id="PrintPlugin" data="data:application/x-silverlight-2," type="application/x-silverlight-2" width="100%" height="100%">
            <param name="source" value="ClientBin/SudokuFrontEnd.xap" />
            <param name="initParams" value="print=true" />
            <param name="background" value="white" />
            <param name="minRuntimeVersion" value="5.0.61118.0" />
            <param name="autoUpgrade" value="true" />
            This page needs the Silverlight 5 plug-in.
        </object>
    </div>
</body>
</html>
