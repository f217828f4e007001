-- Permissions of table [ihead]: the roles get no grants beyond their membership.
SELECT ''
