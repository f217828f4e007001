-- Permissions of table [bacsseq]: the roles get no grants beyond their membership.
SELECT ''
