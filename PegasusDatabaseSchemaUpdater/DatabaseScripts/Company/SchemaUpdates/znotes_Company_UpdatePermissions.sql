-- Permissions of table [znotes]: the roles get no grants beyond their membership.
SELECT ''
