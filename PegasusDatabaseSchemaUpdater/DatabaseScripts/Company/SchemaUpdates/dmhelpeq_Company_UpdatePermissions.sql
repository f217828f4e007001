-- Permissions of table [dmhelpeq]: the roles get no grants beyond their membership.
SELECT ''
