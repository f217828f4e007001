-- Permissions of table [finsr]: the roles get no grants beyond their membership.
SELECT ''
