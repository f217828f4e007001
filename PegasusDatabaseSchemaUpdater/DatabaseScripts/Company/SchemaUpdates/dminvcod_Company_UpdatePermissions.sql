-- Permissions of table [dminvcod]: the roles get no grants beyond their membership.
SELECT ''
