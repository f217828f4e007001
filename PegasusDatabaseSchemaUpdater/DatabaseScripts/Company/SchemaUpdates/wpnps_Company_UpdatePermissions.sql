-- Permissions of table [wpnps]: the roles get no grants beyond their membership.
SELECT ''
